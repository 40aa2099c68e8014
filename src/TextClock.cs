/*
 * Spells a time as an English phrase on a fixed letter grid, writing the phrase's words in Colour1
 * and all other letters in Colour2. WriteTimeSquare first calls SetTimeStrings, which turns Time
 * into word lists, then scans each grid row left to right, colouring matches. The last row is a
 * bar filling through the current five-minute step.
 */
using System;
using System.Collections.Generic;

namespace TimeTextSquare
{
  // ReSharper disable once InconsistentNaming
  class TextClock
  {
    public DateTime Time { get; set; }
    public ConsoleColor Colour1 { get; set; }
    public ConsoleColor Colour2 { get; set; }

    /// <summary>
    /// Every row is 15 characters wide; the final row is the progress bar rather than words.
    /// </summary>
    private readonly string[] clockText = {
      "ITSMATENQUARTER",
      "TWENTYHALFIVEVE",
      "PASTOMELEVENINE",
      "EIGHTWELVESEVEN",
      "TENTHREEFIVESIX",
      "FOURTWONEOCLOCK",
      ">>|>>|>>|>>|>>|"
    };

    private List<string> minuteHighlightStrings = new List<string> ();
    private string hourHighlightString;
    private List<string> highlightStrings = new List<string> ();
    /// <summary>
    /// Set for quarter times so the lone 'A' before QUARTER is lit; it is cleared once that 'A' is
    /// written.
    /// </summary>
    private bool highlightFirstA = false;

    private void SetTimeStrings ()
    {
      minuteHighlightStrings.Clear ();
      highlightStrings.Clear ();
      hourHighlightString = "";

      highlightStrings.Add ("ITS");

      // Each five-minute band picks its words, counting up to half past and then back down toward
      // the next hour, e.g. minute 27 and minute 37 both give TWENTY FIVE.
      if (Time.Minute < 5)
        highlightStrings.Add ("OCLOCK");
      else if (Time.Minute < 10)
        minuteHighlightStrings.Add ("FIVE");
      else if (Time.Minute < 15)
        minuteHighlightStrings.Add ("TEN");
      else if (Time.Minute < 20)
        minuteHighlightStrings.Add ("QUARTER");
      else if (Time.Minute < 25)
        minuteHighlightStrings.Add ("TWENTY");
      else if (Time.Minute < 30)
        minuteHighlightStrings.AddRange (new[] { "TWENTY", "FIVE" });
      else if (Time.Minute < 35)
        highlightStrings.Add ("HALF");
      else if (Time.Minute < 40)
        minuteHighlightStrings.AddRange (new[] { "TWENTY", "FIVE" });
      else if (Time.Minute < 45)
        minuteHighlightStrings.Add ("TWENTY");
      else if (Time.Minute < 50)
        minuteHighlightStrings.Add ("QUARTER");
      else if (Time.Minute < 55)
        minuteHighlightStrings.Add ("TEN");
      else if (Time.Minute < 60)
        minuteHighlightStrings.Add ("FIVE");

      if (minuteHighlightStrings.Contains ("QUARTER"))
        highlightFirstA = true;

      // Minutes 5 to 34 give PAST, 35 to 59 give TO, and 0 to 4 give neither.
      if (!(Time.Minute >= 35 || Time.Minute < 5))
        highlightStrings.Add ("PAST");
      else if (Time.Minute >= 35)
        highlightStrings.Add ("TO");

      int h = Time.Hour;
      // From minute 35 the phrase names the coming hour, so 13:40 gives h 14, then 2, which is
      // TWO.
      if (Time.Minute >= 35) h++;
      if (h > 12) h -= 12;

      string[] nums = { "TWELVE", "ONE", "TWO", "THREE", "FOUR", "FIVE","SIX",
                        "SEVEN","EIGHT", "NINE", "TEN", "ELEVEN", "TWELVE" };


      // h runs 0 to 12; index 0 and 12 both read TWELVE, covering midnight and noon.
      hourHighlightString = nums[h];

    }

    public void WriteTimeSquare ()
    {
      SetTimeStrings ();

      Console.ForegroundColor = Colour2;

      for (int row = 0; row < clockText.Length - 1; row++)
      {
        string line = clockText[row];
        for (int i = 0; i < line.Length; i++)
        {
          // Matching is tried at every column; a match advances i past the word so its letters are
          // not written twice.
          string substring = line.Substring (i);

          bool highlight = false;

          foreach (string str in highlightStrings)
          {
            if (substring.StartsWith (str))
            {
              highlight = true;
              Console.ForegroundColor = Colour1;
              Console.Write (str);
              Console.ForegroundColor = Colour2;
              i += str.Length - 1;
            }
          }

          // Minute words are only sought in the top two rows and the hour word only below, so FIVE
          // and TEN light up in the right place.
          if (row <= 1)
          {
            foreach (string str in minuteHighlightStrings)
            {
              if (substring.StartsWith (str))
              {
                highlight = true;
                Console.ForegroundColor = Colour1;
                Console.Write (str);
                Console.ForegroundColor = Colour2;
                i += str.Length - 1;
              }
            }
          }
          else if (substring.StartsWith (hourHighlightString))
          {
            highlight = true;
            Console.ForegroundColor = Colour1;
            Console.Write (hourHighlightString);
            Console.ForegroundColor = Colour2;
            i += hourHighlightString.Length - 1;
          }

          if (!highlight)
          {
            if (highlightFirstA && substring[0] == 'A')
            {
              Console.ForegroundColor = Colour1;
              Console.Write ('A');
              Console.ForegroundColor = Colour2;
              highlightFirstA = false;
            }
            else
              Console.Write (substring[0]);
          }
        }
        Console.Write ('\n');
      }

      string lastRow = clockText[clockText.Length - 1];
      const int secondsInStep = 60 * 5;
      // Minute within its five-minute band, e.g. minute 37 gives 2.
      int secondsIntoStep = Time.Minute - (int)Math.Floor (Time.Minute / 5d) * 5;
      secondsIntoStep *= 60;
      secondsIntoStep += Time.Second;
      // Each bar character stands for 20 seconds; at 12:37:30, 150 seconds gives 7.5, rounded to 8
      // lit characters, and the largest value, 299 seconds, rounds to 15.
      int progress = (int)Math.Round ((double)secondsIntoStep / (secondsInStep / lastRow.Length),
        MidpointRounding.AwayFromZero);

      Console.ForegroundColor = Colour1;
      Console.Write (lastRow.Substring (0, progress));
      Console.ForegroundColor = Colour2;
      Console.Write (lastRow.Substring (progress));

      Console.ResetColor ();

    }
  }
}
