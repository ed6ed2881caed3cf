/*
 * Declares shared types: kinds of line movement, a callback for tailed text, and a
 * highlighting-refresh contract.
 */
using System.Windows.Forms;

namespace Telvizo.DalteTro.LogViewer
{
    public enum MoveItem { Next, Prior, ScrollMove, Home, End }
    public delegate void NewLineFromTail(string text);
    public interface IFormSupportHighlighting
    {
        void RefreshHighlighting();
    }
}
