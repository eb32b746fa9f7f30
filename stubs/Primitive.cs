// Stands in for Small Basic's Primitive: a value that is a text or a number.
namespace Microsoft.SmallBasic.Library {
    public struct Primitive {
        private readonly string text;
        private Primitive(string text) {
            this.text = text;
        }
        private bool IsNumber(out double number) {
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
        }
        /// <summary>
        /// Numbers are doubles here, while Small Basic keeps them as decimal, so a sum such as 0.1
        /// + 0.2 can carry a binary rounding tail here that Small Basic does not show.
        /// </summary>
        internal double Number {
            get {
                IsNumber(out double number);
                return number;
            }
        }
        public static implicit operator Primitive(double number) {
            return new Primitive(number.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        public static implicit operator Primitive(string text) {
            return new Primitive(text);
        }
        public static Primitive operator +(Primitive left, Primitive right) {
            return left.IsNumber(out double first) && right.IsNumber(out double second) ? first + second : (Primitive)(left.ToString() + right.ToString());
        }
        public static Primitive operator -(Primitive left, Primitive right) {
            return left.Number - right.Number;
        }
        public static Primitive operator -(Primitive value) {
            return -value.Number;
        }
        public static Primitive operator *(Primitive left, Primitive right) {
            return left.Number * right.Number;
        }
        public static Primitive operator /(Primitive left, Primitive right) {
            return left.Number / right.Number;
        }
        public static Primitive operator <(Primitive left, Primitive right) {
            return FromBoolean(left.Number < right.Number);
        }
        public static Primitive operator >(Primitive left, Primitive right) {
            return FromBoolean(left.Number > right.Number);
        }
        public static Primitive operator <=(Primitive left, Primitive right) {
            return FromBoolean(left.Number <= right.Number);
        }
        public static Primitive operator >=(Primitive left, Primitive right) {
            return FromBoolean(left.Number >= right.Number);
        }
        public static Primitive operator ==(Primitive left, Primitive right) {
            return FromBoolean(left.IsNumber(out double first) && right.IsNumber(out double second) ? first == second : left.ToString() == right.ToString());
        }
        public static Primitive operator !=(Primitive left, Primitive right) {
            return FromBoolean(!ConvertToBoolean(left == right));
        }
        public static bool ConvertToBoolean(Primitive value) {
            return string.Equals(value.text, "true", System.StringComparison.OrdinalIgnoreCase);
        }
        private static Primitive FromBoolean(bool value) {
            return value ? "True" : "False";
        }
        public override string ToString() {
            return text ?? "";
        }
    }
}
