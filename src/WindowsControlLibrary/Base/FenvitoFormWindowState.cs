/*
 * Defines two window-state enums: pairs of N and M letters numbered 1 to 4 with None at -1, and
 * layouts Init at -1 then contiguous 0 to 10.
 */
namespace WindowsControlLibrary.Base
{
    public enum ZFWS_ChangedFrom
    {
        N_N = 1,
        N_M = 2,
        M_N = 3,
        M_M = 4,
        None = -1,
    }

    public enum FenvitoFormWindowState
    {
        Init = -1,
        Normal = 0,
        SucheNormal = 1,
        VollesSuchpanel = 2,
        SucheVollesSuchpanel = 3,
        MinDetailpanel = 4,
        SucheDialogMinDetails = 5,
        MaxDetailpanel = 6,
        SucheDialogMaxDetails = 7,
        MinimalForm = 8,
        SucheDialogMinimal = 9,
        SucheDialogOhneToolbar = 10,
    }
}
