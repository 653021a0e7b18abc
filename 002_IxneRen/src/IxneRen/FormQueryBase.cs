namespace IxneRen
{
    /// <summary>
    /// The child window under the query windows.
    /// </summary>
    public class FormQueryBase : FormChild
    {
        /// <summary>
        /// Set once the window has loaded, so that layout changes made while it loads are not
        /// kept.
        /// </summary>
        protected bool loaded;
    }
}
