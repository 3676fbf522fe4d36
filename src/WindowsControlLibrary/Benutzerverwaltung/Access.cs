/*
 * Flags enum of permission bits for the Usr, Mnd and Grp areas, plus combined Full values built by
 * adding single bits.
 */
using System;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    [Flags]
    public enum Access
    {
        None = 0,

        Usr1Read = 1,
        Usr1Write = 2,
        Usr1ChgPass = 0x01000000,
        /// <summary>
        /// The single bits never overlap, so these sums equal bitwise ORs: 1 + 2 + 0x01000000 gives
        /// 0x01000003.
        /// </summary>
        Usr1Full = Usr1Read+Usr1Write+Usr1ChgPass,

        UsrRename = 4,
        UsrChgPass = 8,
        UsrRead = 16,
        UsrWrite = 32,
        UsrCreate = 64,
        UsrDelete = 128,
        UsrLock = 0x10000000, /* 0001 0000 0000 0000 0000 0000 0000 0000 */
        /// <summary>
        /// UsrFull contains Usr1Full and works out to 0x110000FF.
        /// </summary>
        UsrFull = Usr1Full + UsrRead + UsrWrite + UsrDelete + UsrCreate + UsrChgPass + UsrRename + UsrLock,

        Mnd1Read = 256,
        Mnd1Write = 512,
        Aux1 = 1024,
        Aux2 = 2048,
        Mnd1Full = Mnd1Read + Mnd1Write,

        MndRead = 4096,
        MndWrite = 8192,
        MndCreate = 16384,
        MndDelete = 32768,
        MndLock = 0x20000000, /* 0010 0000 0000 0000 0000 0000 0000 0000 */
        MndFull = Mnd1Full + MndRead + MndWrite + MndDelete + MndCreate + MndLock,

        GrpRename = 0x00010000, /* 0000 0000 0000 0001 0000 0000 0000 0000 */
        GrpRead =   0x00020000, /* 0000 0000 0000 0010 0000 0000 0000 0000 */
        GrpWrite =  0x00040000, /* 0000 0000 0000 0100 0000 0000 0000 0000 */
        GrpCreate = 0x00080000, /* 0000 0000 0000 1000 0000 0000 0000 0000 */
        GrpDelete = 0x00100000, /* 0000 0000 0001 0000 0000 0000 0000 0000 */
        Aux3 =      0x00200000, /* 0000 0000 0010 0000 0000 0000 0000 0000 */
        Aux4 =      0x00400000, /* 0000 0000 0100 0000 0000 0000 0000 0000 */
        Aux5 =      0x00800000, /* 0000 0000 1000 0000 0000 0000 0000 0000 */
        GrpLock =   0x40000000,   /* 0100 0000 0000 0000 0000 0000 0000 0000 */
        GrpFull = GrpRead + GrpWrite + GrpDelete + GrpCreate + GrpRename + GrpLock,


        SuperUsr = UsrFull + Mnd1Full + GrpFull,
        /// <summary>
        /// MndFull already contains Mnd1Full (0x300), which SuperUsr also holds, so it is
        /// subtracted once. Without that, 0x300 would be added twice and carry into Aux1 (0x400)
        /// while clearing Mnd1Read. The result is 0x711FF3FF.
        /// </summary>
        SuperAdm = SuperUsr + MndFull - Mnd1Full,

        AuxFull = -1912602624
    };
}
