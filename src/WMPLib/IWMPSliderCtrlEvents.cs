/*
 * Declares a dispatch-only COM interface with three parameterless callbacks, which the COM side
 * reaches by dispatch ID rather than by method name.
 */
namespace WMPLib
{


    /// <summary>
    /// InterfaceType 2 means calls arrive through IDispatch.Invoke, and the Guid must match the one
    /// the COM side uses.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceType((short)2), System.Runtime.InteropServices.Guid("CDAC14D2-8BE4-11D3-BB48-00A0C93CA73A"), System.Runtime.InteropServices.TypeLibType((short)0x1000)]
    public interface IWMPSliderCtrlEvents
    {
        /// <summary>
        /// Dispatch matching uses these IDs, so changing one means that callback no longer receives
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1536), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ondragbegin();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x1537)]
        void ondragend();
        [System.Runtime.InteropServices.DispId(0x1538), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void onpositionchange();
    }
}
