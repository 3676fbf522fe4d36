/*
 * Enum with three members, Fehler, Vorschlag and Exception, implicitly numbered 0, 1 and 2.
 */
using System;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace Fenvito.BugReports
{
    public enum ReportTyp
    {
        Fehler,
        Vorschlag,
        Exception
    }
}
