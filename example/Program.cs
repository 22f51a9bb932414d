using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the splash, then plays the steps read from standard input, one a
/// line: "tap X Y" (screen pixels from the bottom left), "wait S" (seconds) or "look".
/// </summary>
public static class Program {
    public static void Main() {
        Levels.Register();
        Host.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null) {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            float x = 0, y = 0;
            bool numbers = w.Length > 1 && Num(w[1], out x) && (w.Length < 3 || Num(w[2], out y));
            if (w[0] == "tap" && w.Length == 3 && numbers) {
                Host.Tap(x, y);
            } else if (w[0] == "wait" && w.Length == 2 && numbers) {
                Host.Run(x);
            } else if (w[0] == "look" && w.Length == 1) {
                Console.WriteLine(Host.Look());
            } else {
                Console.WriteLine("steps: tap X Y | wait S | look");
            }
        }
    }

    static bool Num(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
}
