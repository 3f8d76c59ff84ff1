// Stand-in pour le moteur Unity, qui n'est pas reconstruit : seulement ce qu'Idle_game utilise.
// Le démarrage (example/Program.cs) fait la part du moteur : la scène, Start puis Update à chaque frame.
using System;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Mathf
    {
        public static float Ceil(float f)
        {
            return MathF.Ceiling(f);
        }

        public static float Sqrt(float f)
        {
            return MathF.Sqrt(f);
        }
    }

    public static class Time
    {
        public static float deltaTime; // Durée en secondes de la frame en cours, mise par le démarrage avant chaque Update
    }

    public static class Debug
    {
        public static void Log(object message)
        { // Le journal d'Unity, pas l'écran
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitDemande; // Vrai dès que Quit a été appelé : le démarrage ne lit plus de commande

        public static void Quit()
        {
            quitDemande = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
