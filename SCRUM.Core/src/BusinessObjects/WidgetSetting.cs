/*
 * Pairs a widget and a user with one setting, stored as a name and a string value.
 */
using System;

namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class WidgetSetting : BusinessObject
    {
        #region Member Variables
        private Widget associatedWidget;
        private User associatedUser;
        private string name, value;
        #endregion

        public Widget AssociatedWidget
        {
            get => associatedWidget;
            set => associatedWidget = value;
        }
        public User AssociatedUser
        {
            get => associatedUser;
            set => associatedUser = value;
        }
        public string Name {
            get => name;
            set => name = value;
        }
        public string Value {
            get => value;
            // The setter needs this.value because its implicit parameter is also named value. In
            // the getter, the bare value reads the field.
            set => this.value = value;
        }
        public WidgetSetting(Widget w, User u, string name, string value)
            : base(-1)
        {
            this.AssociatedWidget = w;
            this.AssociatedUser = u;
            this.Name = name;
            this.Value = value;
        }
    }
}
