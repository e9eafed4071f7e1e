namespace FP_CLOCKLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the control: the default dispatch interface (same Guid) joined with
    /// its event interface, created as FP_CLOCKClass.
    /// </summary>
    [ComImport, Guid("746FB421-B7D9-4EB8-9737-EEC7FFB74136"), CoClass(typeof(FP_CLOCKClass))]
    public interface FP_CLOCK : _DFP_CLOCK, _DFP_CLOCKEvents_Event
    {
    }

    /// <summary>
    /// Event side of the control (source interface _DFP_CLOCKEvents); no event of it is used here.
    /// </summary>
    [ComVisible(false)]
    public interface _DFP_CLOCKEvents_Event
    {
    }
}
