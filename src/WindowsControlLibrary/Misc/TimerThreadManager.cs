/*
 * Holds one process-wide volatile timer flag, on by default, which callers read through
 * TimerIsEnabled and switch with DisableTimer or EnableTimer; each switch is logged.
 */
namespace WindowsControlLibrary.Misc;

public class TimerThreadManager
{
    private static volatile bool enableTimers = true;

    private TimerThreadManager()
    {
    }

    public static bool TimerIsEnabled => enableTimers;

    public static void DisableTimer()
    {
        enableTimers = false;
        Logger.Log("Timer deaktiviert");
    }

    public static void EnableTimer()
    {
        enableTimers = true;
        Logger.Log("Timer aktiviert");
    }
}
