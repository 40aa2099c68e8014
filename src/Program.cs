/*
 * Shows the current time as coloured words on a console letter grid, redrawing every five seconds
 * and putting the exact time in the window title.
 */
using System;

namespace TimeTextSquare
{
  class Program
  {
    static void Main (string[] args)
    {
      TextClock clock = new TextClock
      {
        Colour1 = ConsoleColor.Green,
        Colour2 = ConsoleColor.DarkGray
      };

      Console.CursorVisible = false;

      //Windows
      if (OperatingSystem.IsWindows ())
      {
        // Fifteen columns match the length of each grid row.
        Console.WindowWidth = 15;
        Console.WindowHeight = 8;
      }

      clock.Time = DateTime.Now;

      while (true)
      {
        Console.Clear ();

        clock.Time = DateTime.Now;
        Console.Title = clock.Time.ToLongTimeString ();

        clock.WriteTimeSquare ();

        System.Threading.Thread.Sleep (new TimeSpan (0, 0, 5));
      }
    }
  }
}
