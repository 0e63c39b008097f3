/*
 * Records one property assignment on Sender and replays it through reflection, setting NewValue on
 * Redo and OldValue on Undo.
 */
using System.Reflection;

namespace ZenroZa.Shared.Classes.ChangeTracking
{
    public class PropertyChange : IChange
    {
        #region Properties

        public object NewValue { get; set; }
        public object OldValue { get; set; }
        public PropertyInfo Property { get; set; }
        public object Sender { get; set; }

        #endregion Properties

        #region Methods

        public void Redo()
        {
            // The null index argument means only non-indexed properties can be set this way.
            Property.SetValue(Sender, NewValue, null);
        }

        public void Undo()
        {
            Property.SetValue(Sender, OldValue, null);
        }

        #endregion Methods
    }
}
