/*
 * Parses a registry query once, in the constructor, and then tests stored objects against it. The
 * path pattern takes out the type and the bracketed predicate. Tokenize splits the predicate into
 * a shared token list. ParseOr, ParseAnd and ParsePrimary then walk that list with _position, so
 * "and" binds tighter than "or", and build one nested delegate; they throw when a token is missing
 * or left over. Matches compares the object's type from Registry.TypeOf and then runs that
 * delegate. The delegate reads the object's XML attributes, user-defined properties, relationships
 * and classification URIs, and asks the Ontology about subclasses for the classifiedBy functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RegistryServer
{
    /// <summary>
    /// A graph query as the client writes it: /WSRR/&lt;Type&gt; with an optional predicate in
    /// square brackets made of @attr='v', matches(@attr,'re'[,'flags']), rel(.) (has that
    /// relationship), classifiedByAllOf/AnyOf('uri',...) (the class or a subclass of it),
    /// exactlyClassifiedByAllOf/AnyOf('uri',...), "and", "or" and parentheses. In a literal the
    /// client writes a quote as \\' and a pair of backslashes as four.
    /// </summary>
    public class Query
    {
        private static readonly Regex PathPattern = new Regex(@"^\s*/WSRR/([^\[\s]+)\s*(?:\[(.*)\])?\s*$", RegexOptions.Singleline);

        private readonly string _type;
        private readonly Func<XElement, bool> _predicate;
        private readonly Ontology _ontology;

        // The predicate's tokens: kind is '(', ')', ',', '=', '@', 'n' (a name) or 'l' (a literal).
        private readonly List<KeyValuePair<char, string>> _tokens = new List<KeyValuePair<char, string>>();
        private int _position;

        public Query(string expression, Ontology ontology)
        {
            _ontology = ontology;
            Match match = PathPattern.Match(expression ?? "");
            if (!match.Success)
            {
                throw new ArgumentException("Unsupported query expression: " + expression);
            }
            _type = match.Groups[1].Value;
            if (match.Groups[2].Success)
            {
                Tokenize(match.Groups[2].Value);
                _predicate = ParseOr();
                if (_position != _tokens.Count)
                {
                    throw Error();
                }
            }
            else
            {
                _predicate = obj => true;
            }
        }

        public bool Matches(XElement obj)
        {
            return Registry.TypeOf(obj) == _type && _predicate(obj);
        }

        private Func<XElement, bool> ParseOr()
        {
            Func<XElement, bool> left = ParseAnd();
            while (PeekName("or"))
            {
                _position++;
                Func<XElement, bool> first = left, second = ParseAnd();
                left = obj => first(obj) || second(obj);
            }
            return left;
        }

        private Func<XElement, bool> ParseAnd()
        {
            Func<XElement, bool> left = ParsePrimary();
            while (PeekName("and"))
            {
                _position++;
                Func<XElement, bool> first = left, second = ParsePrimary();
                left = obj => first(obj) && second(obj);
            }
            return left;
        }

        private Func<XElement, bool> ParsePrimary()
        {
            if (Accept('('))
            {
                Func<XElement, bool> inner = ParseOr();
                Expect(')');
                return inner;
            }
            if (Accept('@'))
            {
                string attribute = Expect('n');
                Expect('=');
                string value = Expect('l');
                return obj => AttributeValue(obj, attribute) == value;
            }
            string name = Expect('n');
            Expect('(');
            if (PeekName("."))
            {
                _position++;
                Expect(')');
                return obj => HasRelationship(obj, name);
            }
            if (name == "matches")
            {
                Expect('@');
                string attribute = Expect('n');
                Expect(',');
                string pattern = Expect('l');
                RegexOptions options = RegexOptions.None;
                if (Accept(','))
                {
                    string flags = Expect('l');
                    if (flags.Contains("i")) options |= RegexOptions.IgnoreCase;
                    if (flags.Contains("m")) options |= RegexOptions.Multiline;
                    if (flags.Contains("s")) options |= RegexOptions.Singleline;
                    if (flags.Contains("x")) options |= RegexOptions.IgnorePatternWhitespace;
                }
                Expect(')');
                Regex regex = new Regex(pattern, options);
                return obj =>
                {
                    string value = AttributeValue(obj, attribute);
                    return value != null && regex.IsMatch(value);
                };
            }
            List<string> uris = new List<string> { Expect('l') };
            while (Accept(','))
            {
                uris.Add(Expect('l'));
            }
            Expect(')');
            switch (name)
            {
                case "classifiedByAllOf":
                    return obj => uris.All(u => Classifications(obj).Any(c => _ontology.IsSameOrSubclass(c, u)));
                case "classifiedByAnyOf":
                    return obj => uris.Any(u => Classifications(obj).Any(c => _ontology.IsSameOrSubclass(c, u)));
                case "exactlyClassifiedByAllOf":
                    return obj => uris.All(u => Classifications(obj).Contains(u));
                case "exactlyClassifiedByAnyOf":
                    return obj => uris.Any(u => Classifications(obj).Contains(u));
            }
            throw new ArgumentException("Unsupported function in query: " + name);
        }

        /// <summary>
        /// The object's own attribute of that name (name, namespace, version, description, owner,
        /// ...), else the value of its user-defined property of that name, else null.
        /// </summary>
        private static string AttributeValue(XElement obj, string name)
        {
            XAttribute attribute = obj.Attributes().FirstOrDefault(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None && a.Name.LocalName == name);
            if (attribute != null)
            {
                return attribute.Value;
            }
            XElement property = obj.Elements().FirstOrDefault(e => e.Name.LocalName == "userDefinedProperties" && (string)e.Attribute("name") == name);
            return property == null ? null : (string)property.Attribute("value");
        }

        /// <summary>
        /// True when the object has a user-defined relationship of that name, or a relationship
        /// of its type (an attribute or child element) of that name that names a target.
        /// </summary>
        private static bool HasRelationship(XElement obj, string name)
        {
            if (obj.Elements().Any(e => e.Name.LocalName == "userDefinedRelationships" && (string)e.Attribute("name") == name))
            {
                return true;
            }
            XAttribute attribute = obj.Attribute(name);
            if (attribute != null && attribute.Value.Trim().Length > 0)
            {
                return true;
            }
            return obj.Elements().Any(e => e.Name.LocalName == name && e.Value.Trim().Length > 0);
        }

        private static IEnumerable<string> Classifications(XElement obj)
        {
            return obj.Elements().Where(e => e.Name.LocalName == "classificationURIs").Select(e => e.Value.Trim());
        }

        private void Tokenize(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if ("(),=@".IndexOf(c) >= 0)
                {
                    _tokens.Add(new KeyValuePair<char, string>(c, c.ToString()));
                    i++;
                }
                else if (c == '\'')
                {
                    StringBuilder literal = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length)
                        {
                            throw new ArgumentException("Unterminated literal in query: " + text);
                        }
                        if (string.CompareOrdinal(text, i, "\\\\\\\\", 0, 4) == 0)
                        {
                            literal.Append("\\\\");
                            i += 4;
                        }
                        else if (string.CompareOrdinal(text, i, "\\\\'", 0, 3) == 0)
                        {
                            literal.Append('\'');
                            i += 3;
                        }
                        else if (text[i] == '\'')
                        {
                            i++;
                            break;
                        }
                        else
                        {
                            literal.Append(text[i]);
                            i++;
                        }
                    }
                    _tokens.Add(new KeyValuePair<char, string>('l', literal.ToString()));
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "(),=@'".IndexOf(text[i]) < 0)
                    {
                        i++;
                    }
                    _tokens.Add(new KeyValuePair<char, string>('n', text.Substring(start, i - start)));
                }
            }
        }

        private bool PeekName(string name)
        {
            return _position < _tokens.Count && _tokens[_position].Key == 'n' && _tokens[_position].Value == name;
        }

        private bool Accept(char kind)
        {
            if (_position < _tokens.Count && _tokens[_position].Key == kind)
            {
                _position++;
                return true;
            }
            return false;
        }

        private string Expect(char kind)
        {
            if (_position >= _tokens.Count || _tokens[_position].Key != kind)
            {
                throw Error();
            }
            return _tokens[_position++].Value;
        }

        private Exception Error()
        {
            string at = _position < _tokens.Count ? "'" + _tokens[_position].Value + "'" : "the end";
            return new ArgumentException("Unsupported query expression: unexpected " + at + " in predicate.");
        }
    }
}
