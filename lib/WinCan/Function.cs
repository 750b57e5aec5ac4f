using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// A command of the program (new, edit, delete... of a data object) with the buttons and menu
    /// items bound to it: activating it enables them all. Registered functions are found by id.
    /// </summary>
    public class Function
    {
        private static readonly Dictionary<int, Function> s_registry = new Dictionary<int, Function>();

        public Function(int id, string text, string toolTip, Enum generalId)
        {
            Id = id;
            Text = text;
            ToolTip = toolTip;
            GeneralId = generalId == null ? 0 : Convert.ToInt32(generalId);
        }

        public Function(Enum id, string text, string toolTip, Enum generalId)
            : this(id == null ? 0 : Convert.ToInt32(id), text, toolTip, generalId)
        {
        }

        public int Id { get; }

        /// <summary>The kind of command (new, edit, delete, ...) shared by functions of every object type.</summary>
        public int GeneralId { get; }

        public string Text { get; }

        public string ToolTip { get; }

        /// <summary>Buttons (Control) and menu items (ToolStripItem) that trigger this function.</summary>
        public List<Component> Controls { get; } = new List<Component>();

        public bool IsActive { get; private set; } = true;

        /// <summary>Enables or disables the function and every control bound to it.</summary>
        public void Enable(bool enabled)
        {
            IsActive = enabled;
            foreach (Component c in Controls)
            {
                if (c is Control control) control.Enabled = enabled;
                else if (c is ToolStripItem item) item.Enabled = enabled;
            }
        }

        public static void Activate(IEnumerable<Function> functions)
        {
            if (functions == null) return;
            foreach (Function f in functions) f?.Enable(true);
        }

        public static void Deactivate(IEnumerable<Function> functions)
        {
            if (functions == null) return;
            foreach (Function f in functions) f?.Enable(false);
        }

        /// <summary>Makes the function known by its id (a later registration with the same id replaces it).</summary>
        public static void RegisterFunction(Function function)
        {
            if (function == null) return;
            lock (s_registry) s_registry[function.Id] = function;
        }

        /// <summary>The registered function of that id; throws when none is registered.</summary>
        public static Function GetFunction(Enum id)
        {
            int key = Convert.ToInt32(id);
            lock (s_registry)
            {
                Function f;
                if (s_registry.TryGetValue(key, out f)) return f;
            }
            throw new KeyNotFoundException("Function " + id + " is not registered.");
        }
    }
}
