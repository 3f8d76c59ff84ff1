// Démarrage du jeu : fait la part du moteur Unity (les textes et les boutons de la scène, Start, puis
// Update à chaque frame) et lit les boutons comme des commandes tapées, une par ligne.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    public const string Commandes = "Commandes : click | buy N (N de 0 à 9) | restart | wait S (secondes)";
    const int framesParSec = 64; // Une frame dure 1/64 s, exacte en float pour que les secondes tombent juste
    Idle_game jeu = new Idle_game();

    static void Main()
    {
        new Program().Jouer(Console.In, Console.Out);
    }

    public Program()
    { // Comme la scène : un Text pour chaque texte du jeu, puis Start
        jeu.textTotal = new Text();
        jeu.textTotalParSec = new Text();
        jeu.textPerClick = new Text();
        jeu.textMultiplicateur = new Text();
        jeu.textAddMultiplicateur = new Text();
        jeu.prixs = new Text[10];
        for (int i = 0; i < jeu.prixs.Length; i++)
        {
            jeu.prixs[i] = new Text();
        }
        Appeler("Start");
    }

    public void Jouer(TextReader entree, TextWriter sortie)
    { // Lit les commandes jusqu'à la fin de l'entrée ou jusqu'à Application.Quit()
        Frames(0);
        sortie.WriteLine(Textes());
        string ligne;
        while (!Application.quitDemande && (ligne = entree.ReadLine()) != null)
        {
            sortie.WriteLine(Commande(ligne) ? Textes() : Commandes);
        }
    }

    public bool Commande(string ligne)
    { // Les boutons de la scène ; une ligne qui n'est pas une commande ne change rien
        string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n;
        int secondes = 0;
        if (mots.Length == 1 && mots[0] == "click")
        {
            jeu.WhenClick();
        }
        else if (mots.Length == 1 && mots[0] == "restart")
        {
            jeu.Restart();
        }
        else if (mots.Length == 2 && mots[0] == "buy" && int.TryParse(mots[1], out n) && n >= 0 && n <= 9)
        {
            jeu.AddAutoMoney(n);
        }
        else if (!(mots.Length == 2 && mots[0] == "wait" && int.TryParse(mots[1], out secondes)))
        {
            return false;
        }
        Frames(secondes);
        return true;
    }

    void Frames(int secondes)
    { // Au moins une frame, puis autant qu'il en faut pour couvrir les secondes
        int nombre = Math.Max(1, secondes * framesParSec);
        for (int i = 0; i < nombre && !Application.quitDemande; i++)
        {
            Time.deltaTime = 1f / framesParSec;
            Appeler("Update");
        }
    }

    void Appeler(string methode)
    { // Start et Update sont privés : le moteur les appelle par leur nom
        typeof(Idle_game).GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jeu, null);
    }

    public string Textes()
    {
        string textes = "Total : " + jeu.textTotal.text + " | Par sec : " + jeu.textTotalParSec.text + " | Par clic : " + jeu.textPerClick.text
            + " | Multiplicateur : " + jeu.textMultiplicateur.text + " | Prochain bonus : " + jeu.textAddMultiplicateur.text;
        for (int i = 0; i < jeu.prixs.Length; i++)
        {
            textes += "\n  Prix " + i + " : " + jeu.prixs[i].text;
        }
        return textes;
    }
}
