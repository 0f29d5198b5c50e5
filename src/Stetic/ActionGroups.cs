/*
 * Resolves action groups by type through its full name; the name overload returns null for any
 * name.
 */
using System;

namespace Stetic {
    internal class ActionGroups {
        
        public static Gtk.ActionGroup GetActionGroup(Type type) {
            return ActionGroups.GetActionGroup(type.FullName);
        }
        
        public static Gtk.ActionGroup GetActionGroup(string name) {
            return null;
        }
    }
}
