/*
 * Tests for the text clock, which draws the time as a letter grid plus a progress bar on the
 * console. Draw points Console.Out at a ColourWriter, renders the clock and puts the old writer
 * back. ColourWriter turns each character's colour into letter case, so the tests can check plain
 * strings.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TimeTextSquare.Tests
{
  public class TextClockTests
  {
    /// <summary>
    /// Records lit letters in upper case and dark ones in lower case, and lit/dark bar cells as
    /// '#'/'.'.
    /// </summary>
    private class ColourWriter : StringWriter
    {
      /// <summary>
      /// The colour is read when each character is written, so the clock must set the console
      /// colour first; only Green counts as lit, matching Colour1 in Draw.
      /// </summary>
      public override void Write (char value)
      {
        bool lit = Console.ForegroundColor == ConsoleColor.Green;
        if (value == '>' || value == '|')
          base.Write (lit ? '#' : '.');
        else
          base.Write (lit ? value : char.ToLower (value));
      }

      /// <summary>
      /// Strings are passed on one character at a time so that they are recoded the same way as
      /// single characters.
      /// </summary>
      public override void Write (string value)
      {
        foreach (char c in value)
          Write (c);
      }
    }

    private static string[] Draw (int hour, int minute, int second = 0)
    {
      TextClock clock = new TextClock
      {
        Colour1 = ConsoleColor.Green,
        Colour2 = ConsoleColor.DarkGray,
        Time = new DateTime (2026, 12, 13, hour, minute, second)
      };
      TextWriter original = Console.Out;
      ColourWriter writer = new ColourWriter ();
      Console.SetOut (writer);
      try
      {
        clock.WriteTimeSquare ();
      }
      finally
      {
        Console.SetOut (original);
      }
      return writer.ToString ().Split ('\n');
    }

    [Fact]
    public void DrawsTheWholeScreenForTwentyToEleven ()
    {
      Assert.Equal (new[]
      {
        "ITSmatenquarter",
        "TWENTYhalfiveve",
        "pasTOmELEVENine",
        "eightwelveseven",
        "tenthreefivesix",
        "fourtwoneoclock",
        "###............"
      }, Draw (10, 40, 50));
    }

    [Fact]
    public void FirstFiveMinutesLightOclockAndNeitherPastNorTo ()
    {
      string[] rows = Draw (3, 4);
      Assert.Equal ("pastomelevenine", rows[2]);
      Assert.Equal ("tenTHREEfivesix", rows[4]);
      Assert.Equal ("fourtwoneOCLOCK", rows[5]);
    }

    [Fact]
    public void QuarterPastLightsTheA ()
    {
      string[] rows = Draw (4, 15);
      Assert.Equal ("ITSmAtenQUARTER", rows[0]);
      Assert.Equal ("PASTomelevenine", rows[2]);
    }

    [Fact]
    public void HalfPastLightsHalf ()
    {
      Assert.Equal ("twentyHALFiveve", Draw (6, 30)[1]);
    }

    [Theory]
    [InlineData (0, 0)]
    [InlineData (12, 0)]
    [InlineData (23, 40)]
    public void MidnightNoonAndTwentyToMidnightLightTwelve (int hour, int minute)
    {
      Assert.Equal ("eighTWELVEseven", Draw (hour, minute)[3]);
    }

    [Fact]
    public void MinuteWordsLightOnlyInTheTopRows ()
    {
      string[] rows = Draw (5, 10);
      Assert.Equal ("ITSmaTENquarter", rows[0]);
      Assert.Equal ("tenthreeFIVEsix", rows[4]);
    }

    [Theory]
    [InlineData (5, 0, 0)]
    [InlineData (7, 30, 8)]
    [InlineData (9, 59, 15)]
    public void BarFillsThroughTheFiveMinuteStep (int minute, int second, int lit)
    {
      // The bar has 15 cells over a 300-second step. At 7:30, 150 seconds into the step, 8 cells
      // are lit.
      Assert.Equal (lit, Draw (1, minute, second)[6].Count (c => c == '#'));
    }
  }
}
