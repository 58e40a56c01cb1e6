/*
 * Boolean wrapper whose StrValue setter raises ValueChanged on every assignment, even when the
 * value is unchanged; led is a separate flag that raises no event.
 */
using System;

namespace FENMEFEN
{
    public class Clsbool
    {
        private bool strValue;
        public bool led = false;
        public bool StrValue
        {
            get
            {
                return strValue;
            }
            set
            {
                strValue = value;

                OnValueChange();
            }
        }
        public event EventHandler ValueChanged;
        private void OnValueChange()
        {
            if (ValueChanged != null)
            {
                // Event args are null, so handlers must not read them.
                ValueChanged(this, null);
            }
        }
    }
}
