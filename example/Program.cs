// The start: does the game host's part for the script and no more. It creates Main as the host does,
// then reads lines from standard input, and every line ends with one frame: a key name (E, J, Up, Down,
// Left, Right, Return, Back) is a frame with that key down; "wait N" is N frames; the rest are what the
// player does in the game: "goto X Y", "ped MODEL GROUP", "aim N" / "aim", "fight N", "kill N", "die"
// and "state". What the game shows is printed as it happens. Run it from the repo root.
using System;
using System.Globalization;
using System.Windows.Forms;
using GTA;

static class Program
{
    static void Main()
    {
        Host.Start<global::Main>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var key = Keys.None;
            int frames = 1;
            try
            {
                switch (words.Length == 0 ? "" : words[0])
                {
                    case "": break;
                    case "wait": frames = int.Parse(words[1]); break;
                    case "goto": Host.Goto(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                    case "ped": Host.SpawnPed(words[1], words[2]); break;
                    case "aim": Host.Aim(words.Length > 1 ? Ped(words[1]) : null); break;
                    case "fight": Host.Fight(Ped(words[1])); break;
                    case "kill": Host.Kill(Ped(words[1])); break;
                    case "die": Host.Kill(Game.Player.Character); break;
                    case "state": Console.WriteLine(Host.State()); break;
                    default: key = (Keys)Enum.Parse(typeof(Keys), words[0], true); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + e.Message);
                continue;
            }
            for (int i = 0; i < frames; i++) Host.Frame(i == 0 ? key : Keys.None);
        }
    }

    static Ped Ped(string number) => Host.Spawned(int.Parse(number)) ?? throw new ArgumentException("no ped " + number);
}
