using UnityEngine;
using UnityEngine.UI;

public class Idle_game : MonoBehaviour
{
    public Text textTotal, textTotalParSec, textPerClick, textMultiplicateur, textAddMultiplicateur; // texte de l'UI, les text qui représente les variables
    public Text[] prixs; // tableau contenant tout les text associés au prix des autoclick

    private int[] tblValBtn = new int[] { 1, 1, 2, 4, 8, 16, 32, 64, 128, 256 }; // Tableau qui contient les valeurs à incrémenter de chaque autoclick (mais c'est aussi le palier de fin)
    private int[] baseValBtn = new int[] { 1, 1, 2, 4, 8, 16, 32, 64, 128, 256 }; // Ce tableau me permet de calculer le nombre d'upgrade que le joueur a acheté au total sur un autoclcik
    private int[] prixUpgrade = new int[] { 1, 1, 2, 4, 8, 16, 32, 64, 128, 256 }; // Mêmes valeurs que le tableau du dessus mais indépendant, comme ça il n'est pas impacté par le tableau de valeur

    private int montantTotal; // Variable qui représente le montant total
    private int montantParSec; // Variable qui représente le montant total généré en une seconde
    private float tempsAvUpdtMontant = 1f; // Délai de temps avant la mise à jour du montant total à incrémenter (par défaut pour l'instant une seconde)
    private int addMultiplicateur; // Le montant additionnel au multiciateur qu'il faudra donner au joueur
    private int multiplicateur = 1; // Multiplicateur de montant (il sera incrémenter avec le reset)
    private float timeSinceLastMoneyParSec; // Timer pour respecter le temps à attendre avant de donner l'argent généré en une seconde
    private float reducPourcent = 0.025f; // Valeur en pourcentage de réduction du prix par auto clik en fonction du rang de celui-ci (par ex: 0 pour le premier, 1 pour le deuxième, etc..)
    private float multiplicateurPourcent = 0.01f; // Valeur en pourcentage d'augmentation de multiplicateur par général sur le prix total (Comme ça dès que je touche le prix, il sera automatiquement updated)
    private int maxIntValue = int.MaxValue;
    void Start()
    { // Au démarage
        timeSinceLastMoneyParSec = 0f; // On instancie le timer
        // Replaces the starting prices with the price formula and fills the price texts. prixs
        // needs at least as many entries as prixUpgrade.
        for (int i = 0; i < prixUpgrade.Length; i++)
        { // Et on met à jours les nouveaux prix des upgrader
            NvPrix(i);
        }
    }

    void Update()
    {
        // Income is added before the texts are refreshed, so the display shows this frame's total.
        addParSecToTotal();
        CalculAddMultiplicateur();
        textTotal.text = montantTotal.ToString(); // On update le text de l'utilisateur
        textTotalParSec.text = montantParSec.ToString();
        textPerClick.text = tblValBtn[0].ToString();
        textMultiplicateur.text = multiplicateur.ToString();
        textAddMultiplicateur.text = addMultiplicateur.ToString();
        timeSinceLastMoneyParSec += Time.deltaTime;
    }

    void addParSecToTotal()
    { // Fonction qui ajoute chaque seconde l'argent du montant total parsec au montant total
        if (timeSinceLastMoneyParSec >= tempsAvUpdtMontant)
        {
            // Income per second is rounded up, then scaled by the multiplier.
            long added = (long)Mathf.Ceil(montantParSec * tempsAvUpdtMontant) * multiplicateur;
            if (!isTotalMaxed(added)){
                montantTotal += (int)added;
            }
            // Setting the timer to zero drops any overshoot past one second, so a long frame pays
            // out only once, never for several seconds.
            timeSinceLastMoneyParSec = 0f; // Au cas où on revient pas dans la fonction dans le temps donné, ça reinstanciera le timer, pour pas que ce soit n'importe quoi quand aura assez d'argent
        }
    }


    public void AddAutoMoney(int numBouton)
    { // Fonction qui ajoute de l'argent quand on clique sur le bouton associé
        int valBtn = baseValBtn[numBouton];
        int prUpgr = prixUpgrade[numBouton];
        // numBouton must be from 0 to 9, or the array access throws.
        if (montantTotal >= prUpgr)
        { // On considère que si on appuie sur le bouton qui est associé à une valeur et si le prix de la valeur est plus ou égale au total, on peut dire que c'est possible d'acheter
            montantTotal -= prUpgr; // On le paye
            if (numBouton > 0)
            {
                // Other tiers grow by their fixed base value, and the income per second grows by
                // the same amount.
                tblValBtn[numBouton] += valBtn; // Puis on augmente la valeur par autoclick en suivant sa base d'ajournement
                montantParSec += valBtn;
            }
            else
            {
                // Tier 0 is the click button: buying it doubles the value per click and adds
                // nothing to the income per second.
                tblValBtn[numBouton] <<= 1;
            }
            NvPrix(numBouton);
        }
    }

    void AddMultiplicateur()
    { // La fonction qui ajoute au multiplicateur le nouveau qui sera
        CalculAddMultiplicateur(); // On calcul la variable additionnelle à ajouter
        multiplicateur += addMultiplicateur; // Et on l'additionne au multiplicateur total
    }

    public void Restart()
    { // Reset fonction
        // This must run before the arrays are reset, because the bonus is computed from the
        // current prices.
        AddMultiplicateur();
        tblValBtn = new int[] { 1, 1, 2, 4, 8, 16, 32, 64, 128, 256 };
        prixUpgrade = new int[] { 1, 1, 2, 4, 8, 16, 32, 64, 128, 256 };
        for (int i = 0; i < prixUpgrade.Length; i++)
        { // Et on remet les prix d'une nouvelle partie, comme au démarrage
            NvPrix(i);
        }
        montantTotal =0 ;
        montantParSec = 0;
        addMultiplicateur = 0;
    }

    public void WhenClick()
    { // Fonction qui se déclenche à chaque clique
        long added = (long)tblValBtn[0] * multiplicateur;
        if (!isTotalMaxed(added)) {
            montantTotal += (int)added; // On rajoute la valeur par autoclick de l'élément 0 sur le total
        }
    }

    void NvPrix(int i)
    {
        long cent = ((long)tblValBtn[i]*4);
        // Price is four times the current value, minus 2.5% of that per tier index, truncated. For
        // tier 3 at value 4: 16 - (int)(16*0.025*3) = 16 - 1 = 15.
        int reduc = (int)((cent * reducPourcent) * i); // On calcul le prix de l'upgrade en 100 (tblValBtn * 4) et on le réduit du pourcentage pour l'autoclick en fonction du rang 
        prixUpgrade[i] = (int)System.Math.Min(cent - reduc, maxIntValue); // On distrubue le nouveau prix (au-delà d'un int, le maximum, qu'aucun total n'atteint)
        // Price divided by the tier's fixed base value, using integer division. For tier 3: 15 / 4
        // = 3.
        int numberu = prixUpgrade[i] / baseValBtn[i]; // On distrubue le nombre d'upgrade acheté
        prixs[i].text = prixUpgrade[i].ToString() + " - (" + numberu.ToString() + "/u)"; // Et on édit cette valeur dans les text de chaque prix
    }

    long PrixTotal()
    { // Fonction qui calcul le prix total du tableau des prix
        long total = 0;
        foreach (int price in prixUpgrade)
        {
            total += price;
        }
        return total;
    }

    void CalculAddMultiplicateur()
    { // Fonction qui calcul l'addition au multiplicateur en fonction du prix total
        float sqrt_price = Mathf.Sqrt(PrixTotal());
        // The bonus is the square root of the summed prices times 0.01, truncated. A total of
        // 10000 gives 1, and anything under 10000 gives 0.
        addMultiplicateur = (int)(sqrt_price * multiplicateurPourcent);
    }

    bool isTotalMaxed(long added) {
        Debug.Log((maxIntValue - montantTotal).ToString() + " < " + added.ToString());
        // This compares against the remaining headroom instead of adding first, so the check
        // itself cannot overflow int. Reaching the limit quits the application instead of capping
        // the total.
        bool tested  = (maxIntValue - montantTotal) <= added;
        Debug.Log(tested);
        if (tested){
            Application.Quit();
        }
        return tested;
    }
}
