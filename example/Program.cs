/*
 * Drives the game from standard input. Main reads the --seed and --scenario options and hands them
 * to Scenes.Start. It then passes each input line to Run until input ends or Host reports that a
 * quit was requested. Run turns one command into Host calls, and Tap and Drag press, move and
 * release the pointer with frames run between those steps.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: plays Unity's part and reads commands from standard input, one a line:
    /// frames N, tap X Y, drag X1 Y1 X2 Y2, key Escape, screen. Coordinates are world units.
    /// </summary>
    public static class Program
    {
        /// <summary>Frames a dragged tile is held at its target so that it can follow the pointer.</summary>
        public const int DragHoldFrames = 40;

        public static void Main(string[] args)
        {
            int? seed = null;
            var scenario = 0;
            // Options are read in pairs. A word with no word after it is skipped, and so is any
            // other word. For example, --seed 7 --scenario 2 gives seed 7 and scenario 2.
            for (var index = 0; index + 1 < args.Length; index += 2)
            {
                if (args[index] == "--seed") seed = int.Parse(args[index + 1], CultureInfo.InvariantCulture);
                else if (args[index] == "--scenario") scenario = int.Parse(args[index + 1], CultureInfo.InvariantCulture);
            }
            Scenes.Start(seed, scenario);
            string line;
            // The quit flag is checked before each read, so a command that makes the game quit
            // ends the loop without waiting for another line.
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Run(line);
            }
        }

        public static void Run(string line)
        {
            // Empty entries are dropped, so several spaces between words count as one, and a line
            // of only spaces has no words.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            // A bad number, a missing word or an unknown key name lands in the catch below. It
            // then falls through to the same message as an unrecognised command.
            try
            {
                switch (words[0])
                {
                    case "frames":
                        Host.Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
                        return;
                    case "tap":
                        Tap(Number(words[1]), Number(words[2]));
                        return;
                    case "drag":
                        Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
                        return;
                    case "key":
                        // The key is followed by one frame, so a frame runs on the key before the
                        // next command is read.
                        Host.StrikeKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                        Host.Frame();
                        return;
                    case "screen":
                        Console.Write(Host.Describe());
                        return;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
            }
            // This is reached only when the switch did not return: the first word matched no case,
            // or its arguments failed to parse.
            Console.WriteLine($"Unknown command: {line.Trim()}");
        }

        /// <summary>
        /// A frame is run after the press and another after the release, so the press and the
        /// release fall in separate frames.
        /// </summary>
        public static void Tap(float x, float y)
        {
            Host.Press(x, y);
            Host.Frame();
            Host.Release(x, y);
            Host.Frame();
        }

        public static void Drag(float fromX, float fromY, float toX, float toY)
        {
            Host.Press(fromX, fromY);
            Host.Frame();
            Host.MoveTo(toX, toY);
            // The pointer jumps straight from the start to the target with no points in between.
            // It then stays at the target for DragHoldFrames frames before release.
            Host.Frames(DragHoldFrames);
            Host.Release(toX, toY);
            Host.Frame();
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
