    internal sealed class WidgetClickArgs
    {
        internal readonly UIWidget Widget;
        internal readonly int Index;
        internal readonly string Label;
        internal readonly MouseButton Button;

        internal WidgetClickArgs(UIWidget widget, int hash, string spriteName, MouseButton mouseButton)
        {
            this.Button = mouseButton;
            this.Widget = widget;
            // The hash argument is stored as Index and spriteName as Label.
            this.Index = hash;
            this.Label = spriteName;
        }
    }
