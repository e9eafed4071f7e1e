using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// A tool form that FrmMain opens as an MDI child with a ribbon tab of its own (Close and, if
    /// it saves, Save); the tab's Tag holds the form.
    /// </summary>
    public interface IRibbonTabForm
    {
        RibbonTab RibbonTab { get; set; }

        RibbonTabFormSaveState Save();
    }

    /// <summary>What a tool form's Save did; Error keeps the form and its tab open.</summary>
    public enum RibbonTabFormSaveState
    {
        Saved,
        Error,
        Retry,
        RetrySave,
        Cancel,
        Canceled,
        NoSaveAndClose,
        FormSimpleClose
    }

    /// <summary>The mode a detail form is opened in.</summary>
    public enum FormMode
    {
        Default,
        Add,
        Edit,
        Delete,
        View
    }

    /// <summary>What the licence settings form is opened for.</summary>
    public enum ActivationFormMode
    {
        Activation,
        DeActivation
    }
}
