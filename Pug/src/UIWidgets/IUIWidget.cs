/*
 * Declares the widget channel enum and the value-change event delegate.
 */
using System;
using System.Windows.Forms;

namespace Pug.UIWidgets
{
    public enum WidgetChannel { Object, Overlay}
    public delegate void ValueChangeEventHandler(object sender, EventArgs e);
}
