/*
 * Static UI helpers: month arithmetic that keeps month-end dates at month end, a nestable wait
 * cursor tracked by waitLevel, shell launching of mail and web links that reports errors through
 * FenvitoEvents.Notification, screen DPI lookup, and focus moves by simulated Tab keys.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary.Misc;

public sealed class Toolkit
{
    private static int waitLevel;

    private Toolkit()
    {
    }

    public static DateTime AddMonth(DateTime Datum, int Monate)
    {
        // When the next day falls in another month, Datum is the last day of its month, and the
        // result becomes the last day of the target month; for example, 30 April plus 1 month goes
        // 1 May, then 1 June, then 31 May.
        var dateTime = Datum.AddDays(1.0);
        if (dateTime.Month != Datum.Month)
        {
            dateTime = Datum.AddDays(1.0);
            dateTime = dateTime.AddMonths(Monate);
            return dateTime.AddDays(-1.0);
        }

        return Datum.AddMonths(Monate);
    }

    public static void BeginWait()
    {
        Cursor.Current = Cursors.WaitCursor;
        waitLevel++;
    }

    public static void EndWait()
    {
        // Every BeginWait needs one matching EndWait; the cursor resets only when the count drops
        // to zero, and extra calls hold it at 0.
        if ((waitLevel = waitLevel - 1) <= 0)
        {
            waitLevel = 0;
            Cursor.Current = Cursors.Default;
        }
    }

    public static void ExecuteEmail(string S)
    {
        if (S == "")
            return;
        try
        {
            if (!S.StartsWith("mailto:", StringComparison.Ordinal))
                S = "mailto:" + S;
            Process.Start(S);
        }
        catch (Exception E)
        {
            FenvitoEvents.Notification(E);
        }
    }

    public static void ExecuteLink(string S)
    {
        S = S.Trim();
        if (S == "")
            return;
        try
        {
            if (!S.StartsWith("http://", StringComparison.Ordinal) &&
                !S.StartsWith("https://", StringComparison.Ordinal))
                S = "http://" + S;
            Process.Start(S);
        }
        catch (Exception E)
        {
            FenvitoEvents.Notification(E);
        }
    }

    public static float GetDesktopDPI(Control C)
    {
        // 96 is kept if creating the Graphics fails.
        var result = 96f;
        try
        {
            var graphics = C.CreateGraphics();
            result = graphics.DpiX;
            graphics.Dispose();
        }
        catch
        {
        }

        return result;
    }

    public static void Next(Control C)
    {
        SendKeys.Send("{tab}");
    }

    public static void Prev(Control C)
    {
        SendKeys.Send("+{tab}");
    }

    public static int WaitLevel()
    {
        return waitLevel;
    }
}
