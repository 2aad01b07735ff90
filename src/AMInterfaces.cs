/*
 * Declares interfaces for instrument controls, data sets and entry controls. ISaisieListe extends
 * ISaisieControle, so any list entry control must also implement mInit and mClose.
 */
using System.Windows.Forms;

namespace BrareLor
{   
    //-----------------------------------------------------
    public interface IControleInstrument
    {
        void mDisplay(DsMatos dsMatos);
        void mClose();
    }
    //-----------------------------------------------------
    public interface IMyDataSet
    {
        bool mSave();
    }

    //-------------------------------------------------
    public interface ISaisieControle
    {
        void mInit(BindingSource BindingSourcePrincipal);
        void mClose();
    }
    //-------------------------------------------------
    public interface ISaisieListe : ISaisieControle
    {
        /// <summary>
        /// Gives callers access to the DataGridView of a list entry control.
        /// </summary>
        DataGridView mGetDataGridView();
    }
}
