// Stands in for the word processor's object model (Microsoft.Office.Interop.Word and the command
// bars of Microsoft.Office.Core), which can't be had: a host with the members the add-in calls,
// keeping its command bars and their controls in memory.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }

    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }

    /// <summary>The host's command bars (toolbars), by name.</summary>
    public class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> m_bars = new List<CommandBar>();

        public CommandBar this[object Index]
        {
            get { return m_bars.Find(b => b.Name == (string)Index); }
        }

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar(this) { Name = (string)Name, Position = (MsoBarPosition)Position };
            m_bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator()
        {
            return m_bars.ToArray().GetEnumerator();
        }

        internal void Remove(CommandBar bar)
        {
            m_bars.Remove(bar);
        }
    }

    public class CommandBar
    {
        private readonly CommandBars m_owner;

        internal CommandBar(CommandBars owner)
        {
            m_owner = owner;
        }

        public string Name { get; set; }
        public MsoBarPosition Position { get; set; }
        public int RowIndex { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; } = new CommandBarControls();

        public void Delete()
        {
            m_owner.Remove(this);
        }
    }

    /// <summary>The controls of a bar or popup, numbered from 1.</summary>
    public class CommandBarControls
    {
        private readonly List<CommandBarControl> m_controls = new List<CommandBarControl>();

        public int Count
        {
            get { return m_controls.Count; }
        }

        public CommandBarControl this[object Index]
        {
            get { return m_controls[(int)Index - 1]; }
        }

        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl control = (MsoControlType)Type == MsoControlType.msoControlPopup ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            control.Parent = this;
            m_controls.Add(control);
            return control;
        }

        internal void Remove(CommandBarControl control)
        {
            m_controls.Remove(control);
        }
    }

    public abstract class CommandBarControl
    {
        internal CommandBarControls Parent;

        public string Caption { get; set; }
        public string Tag { get; set; }
        public string TooltipText { get; set; }

        public void Delete(object Temporary)
        {
            Parent.Remove(this);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
    }
}

namespace Microsoft.Office.Interop.Word
{
    /// <summary>The word processor: its command bars.</summary>
    public class Application
    {
        public Microsoft.Office.Core.CommandBars CommandBars { get; } = new Microsoft.Office.Core.CommandBars();
    }
}
