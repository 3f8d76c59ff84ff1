/*
 * Drives Program, the startup that stands in for the Unity engine, through xUnit tests. Each test
 * gets a fresh scene whose constructor has already run Start. The test then feeds it commands and
 * checks the displayed texts. Commands go either straight to Commande, which must accept each one,
 * or through Jouer with a StringReader to see exactly what gets written. Tests run one at a time
 * because Application.quitDemande and Time.deltaTime are static, and every command advances
 * frames.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // Time et Application sont partagés

public class JeuTests
{
    Program scene = new Program();

    public JeuTests()
    {
        // xUnit builds a new JeuTests per test, but quitDemande is static and an earlier test may
        // have left it true, which would stop Frames and Jouer at once.
        Application.quitDemande = false;
    }

    string Jouer(string commandes)
    { // Chaque commande passe par le démarrage ; renvoie les derniers textes
        // Splits on commas only, so spaces stay inside a command such as buy 0; each command
        // advances at least one frame of 1/64 s.
        foreach (string ligne in commandes.Split(','))
        {
            Assert.True(scene.Commande(ligne));
        }
        return scene.Textes();
    }

    string Acheter0(int fois)
    { // Quatre clics paient toujours le prochain achat du palier 0
        // Stays empty when fois is 0; otherwise holds the texts after the last round.
        string textes = "";
        for (int i = 0; i < fois; i++)
        {
            textes = Jouer("click,click,click,click,buy 0");
        }
        return textes;
    }

    [Fact]
    public void StartPrixChaquePalier()
    {
        string textes = scene.Textes();
        Assert.Contains("Prix 0 : 4 - (4/u)", textes);
        Assert.Contains("Prix 3 : 15 - (3/u)", textes);
        Assert.Contains("Prix 9 : 794 - (3/u)", textes);
    }

    [Fact]
    public void ClicsEtAchats()
    {
        Assert.Contains("Total : 3 | Par sec : 0 | Par clic : 1 |", Jouer("click,click,buy 1,click"));
        string textes = Jouer("click,buy 1");
        Assert.Contains("Total : 0 | Par sec : 1 | Par clic : 1 |", textes);
        Assert.Contains("Prix 1 : 8 - (8/u)", textes);
        Assert.Contains("Total : 1 | Par sec : 1 |", Jouer("wait 1"));
        textes = Jouer("click,click,click,buy 0");
        Assert.Contains("Total : 0 | Par sec : 1 | Par clic : 2 |", textes);
        Assert.Contains("Prix 0 : 8 - (8/u)", textes);
        Assert.Contains("Total : 2 |", Jouer("click"));
    }

    [Fact]
    public void RestartDonneLeMultiplicateur()
    {
        Assert.Contains("Prochain bonus : 0", Acheter0(11));
        Assert.Contains("Prochain bonus : 1", Acheter0(1));
        Jouer("buy 1,wait 1");
        string textes = Jouer("restart");
        Assert.Contains("Total : 0 | Par sec : 0 | Par clic : 1 | Multiplicateur : 2 | Prochain bonus : 0", textes);
        Assert.Contains("Prix 0 : 4 - (4/u)", textes);
        Assert.Contains("Prix 1 : 4 - (4/u)", textes);
        Assert.Contains("Total : 2 |", Jouer("click,wait 1"));
    }

    string[] Demarrer(string entree)
    { // Les lignes que le démarrage écrit pour ces commandes tapées
        StringWriter sortie = new StringWriter();
        scene.Jouer(new StringReader(entree), sortie);
        // Jouer writes an eleven-line block first and after each accepted command, and one
        // Commandes line per rejected one; the final newline leaves an empty last element.
        return sortie.ToString().Split('\n');
    }

    [Fact]
    public void TotalMaxQuitte()
    {
        Acheter0(29);
        // Five blocks (first display and four clicks) show that Quit comes during the fourth
        // click, so restart and the last click are never read.
        string[] lignes = Demarrer("click\nclick\nclick\nclick\nrestart\nclick");
        Assert.True(Application.quitDemande);
        Assert.Equal(5 * 11 + 1, lignes.Length); // Plus aucune commande n'est lue après Quit
        // ^23 and ^12 are the header lines of the last two blocks.
        Assert.StartsWith("Total : 1610612736 |", lignes[^23]);
        Assert.StartsWith("Total : 1610612736 |", lignes[^12]);
    }

    [Fact]
    public void AuDelaDeIntQuitteSansDeborder()
    { // Multiplicateur 4, puis un clic paie chaque achat jusqu'à 2^29 par clic
        Acheter0(15);
        Jouer("restart");
        for (int i = 0; i < 29; i++)
        {
            Jouer("click,buy 0");
        }
        string textes = Jouer("buy 0");
        Assert.Contains("Total : 0 | Par sec : 0 | Par clic : 536870912 | Multiplicateur : 4 | Prochain bonus : 463", textes);
        Assert.Contains("Prix 0 : 2147483647 - (2147483647/u)", textes);
        Assert.Contains("Total : 0 |", Jouer("click"));
        Assert.True(Application.quitDemande);
    }

    [Fact]
    public void DemarrageLitLesCommandes()
    {
        // buy 10 is outside 0 to 9 and vole is unknown, so each gives one Commandes line (^3 and
        // ^2); ^14 and ^13 start the block after buy 0.
        string[] lignes = Demarrer("click\nclick\nclick\nclick\nbuy 0\nbuy 10\nvole");
        Assert.StartsWith("Total : 0 | Par sec : 0 | Par clic : 2 | Multiplicateur : 1 | Prochain bonus : 0", lignes[^14]);
        Assert.Equal("  Prix 0 : 8 - (8/u)", lignes[^13]);
        Assert.Equal(Program.Commandes, lignes[^3]);
        Assert.Equal(Program.Commandes, lignes[^2]);
    }
}
