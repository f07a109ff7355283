/*
 * Pairs display text with any value, so a list control shows the text through ToString while the
 * item still carries its value.
 */
namespace bus_ticket
{
    class cb_list
    {

        private object _value;
        private string _display;
        public cb_list(string display, object value)
        {
            _value = value;
            _display = display;
        }

        public object Value { get { return _value; } }
        /// <summary>
        /// Display can be changed after construction, but Value stays fixed once the constructor
        /// sets it.
        /// </summary>
        public string Display { get { return _display; } set { _display = value; } }
        public override string ToString()
        {
            return Display;
        }

    }
}
