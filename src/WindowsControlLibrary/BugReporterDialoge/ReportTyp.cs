/*
 * Report kinds Fehler, Vorschlag and Exception, numbered 0 to 2.
 */
using System;

namespace WindowsControlLibrary.BugReporterDialoge
{
    public enum ReportTyp
    {
        Fehler,
        Vorschlag,
        Exception
    }
}
