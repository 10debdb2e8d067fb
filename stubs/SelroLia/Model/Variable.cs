// Stand-in for the SelroLia CAD host API (not the real host): a variable of a document (name, expression, value).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SelroLia.Model
{
    /// <summary>
    /// Переменная документа: имя и выражение; значение вычисляется по выражению.
    /// </summary>
    public class Variable : ModelObject
    {
        internal Variable(Document document) : base(document)
        {
        }

        public Variable(Document document, string name, string expression) : base(document)
        {
            Name = name;
            Expression = expression;
        }

        /// <summary>
        /// Выражение переменной: число, имена других переменных, + - * / ^, скобки и функция
        /// getv("имя", значение по умолчанию).
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// Переменная скрыта от пользователя.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Значение переменной. Запись значения заменяет выражение числом.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double RealValue
        {
            get => new ExpressionParser(Document, Expression, new HashSet<Variable> { this }).Evaluate();
            set => Expression = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public override ObjectType GroupType => ObjectType.Variable;

        /// <summary>
        /// Разбор и вычисление выражения переменной.
        /// </summary>
        private class ExpressionParser
        {
            private readonly Document _document;
            private readonly string _text;
            private readonly HashSet<Variable> _evaluating;
            private int _position;

            public ExpressionParser(Document document, string text, HashSet<Variable> evaluating)
            {
                _document = document;
                _text = text ?? "";
                _evaluating = evaluating;
            }

            public double Evaluate()
            {
                if (string.IsNullOrWhiteSpace(_text))
                    return 0;
                double value = ParseSum();
                SkipSpaces();
                if (_position < _text.Length)
                    throw Error();
                return value;
            }

            private double ParseSum()
            {
                double value = ParseProduct();
                while (true)
                {
                    if (Accept('+'))
                        value += ParseProduct();
                    else if (Accept('-'))
                        value -= ParseProduct();
                    else
                        return value;
                }
            }

            private double ParseProduct()
            {
                double value = ParsePower();
                while (true)
                {
                    if (Accept('*'))
                        value *= ParsePower();
                    else if (Accept('/'))
                        value /= ParsePower();
                    else
                        return value;
                }
            }

            private double ParsePower()
            {
                double value = ParseUnary();
                return Accept('^') ? Math.Pow(value, ParsePower()) : value;
            }

            private double ParseUnary()
            {
                if (Accept('-'))
                    return -ParseUnary();
                if (Accept('+'))
                    return ParseUnary();
                return ParseAtom();
            }

            private double ParseAtom()
            {
                SkipSpaces();
                if (Accept('('))
                {
                    double value = ParseSum();
                    Expect(')');
                    return value;
                }
                if (_position < _text.Length && (char.IsDigit(_text[_position]) || _text[_position] == '.'))
                {
                    int start = _position;
                    while (_position < _text.Length && (char.IsDigit(_text[_position]) || _text[_position] == '.'
                           || ((_text[_position] == 'e' || _text[_position] == 'E') && _position + 1 < _text.Length)
                           || ((_text[_position] == '-' || _text[_position] == '+') && (_text[_position - 1] == 'e' || _text[_position - 1] == 'E'))))
                        _position++;
                    return double.Parse(_text.Substring(start, _position - start), CultureInfo.InvariantCulture);
                }
                string name = ParseName();
                if (Accept('('))
                    return ParseFunction(name.ToLowerInvariant());
                return VariableValue(name, null);
            }

            private double ParseFunction(string name)
            {
                if (name == "getv")
                {
                    SkipSpaces();
                    Expect('"');
                    int end = _text.IndexOf('"', _position);
                    if (end < 0)
                        throw Error();
                    string variableName = _text.Substring(_position, end - _position);
                    _position = end + 1;
                    Expect(',');
                    double defaultValue = ParseSum();
                    Expect(')');
                    return VariableValue(variableName, defaultValue);
                }
                throw Error();
            }

            private double VariableValue(string name, double? defaultValue)
            {
                var variable = _document.GetVariables().FirstOrDefault(v => v.Name == name);
                if (variable == null)
                    return defaultValue ?? throw new InvalidOperationException("Unknown variable: " + name);
                if (!_evaluating.Add(variable))
                    throw new InvalidOperationException("Cyclic variable: " + name);
                double value = new ExpressionParser(_document, variable.Expression, _evaluating).Evaluate();
                _evaluating.Remove(variable);
                return value;
            }

            private string ParseName()
            {
                SkipSpaces();
                int start = _position;
                while (_position < _text.Length && (char.IsLetterOrDigit(_text[_position]) || _text[_position] == '_' || _text[_position] == '$'))
                    _position++;
                if (start == _position)
                    throw Error();
                return _text.Substring(start, _position - start);
            }

            private bool Accept(char c)
            {
                SkipSpaces();
                if (_position < _text.Length && _text[_position] == c)
                {
                    _position++;
                    return true;
                }
                return false;
            }

            private void Expect(char c)
            {
                if (!Accept(c))
                    throw Error();
            }

            private void SkipSpaces()
            {
                while (_position < _text.Length && char.IsWhiteSpace(_text[_position]))
                    _position++;
            }

            private Exception Error() => new FormatException($"Invalid expression \"{_text}\" at {_position}");
        }
    }
}
