/*
 * Disposable modal import dialog that carries a Stückliste object, plus the ImportModus values
 * naming the import kinds.
 */
using System;

namespace Benutzerimport.Base
{
    public interface IImportDialog : IDisposable
    {
        object Stückliste { get; set; }

        System.Windows.Forms.DialogResult ShowDialog();
        System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner);
    }
    public enum ImportModus
    {
        NORMAL,
        STÜCKLISTE,
        KATALOGARTIKELPREISE
    }
}
