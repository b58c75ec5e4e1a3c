/*
 * Renders a template in two passes on every Process call. Parse first turns the template text into
 * a tree of Node objects: literal text, value tags, if blocks and foreach blocks. Render then
 * walks that tree into a StringBuilder. During rendering, names resolve against a scope stack of
 * loop variables, newest first, and then against the values stored by SetValue. Calls resolve by
 * reflection to the handler's public methods. The handler's BeforeProcess runs before parsing, so
 * the values it sets are in place when rendering begins, and AfterProcess runs only after the page
 * is complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace pellazo.TemplateEngine
{
    /// <summary>
    /// Renders a template with the values its handler sets. Tags stand between {$ and $}:
    /// {$ site.SiteName $} prints a value or property path as it is (null prints nothing);
    /// {$ Substring(item.Title, 20) $} calls a public method of the handler with paths or
    /// number/string literals; {$ foreach item in list $} ... {$ /foreach $} loops over a list;
    /// {$ if site $} ... {$ else $} ... {$ /if $} tests that a value is there.
    /// </summary>
    public class TemplateManager
    {
        /// <summary>
        /// The lazy .*? with Singleline makes a tag end at its first $}, so a tag may span lines
        /// but cannot itself contain $}. The \s* on both sides keeps surrounding spaces out of
        /// group 1.
        /// </summary>
        private static readonly Regex Tag = new Regex(@"\{\$\s*(.*?)\s*\$\}", RegexOptions.Singleline);
        private readonly string template;
        /// <summary>
        /// Names ignore case, so setting "Site" and then "site" overwrites one entry, and the last
        /// value set wins.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ITemplateHandler Handler { get; set; }

        public TemplateManager(string template)
        {
            this.template = template;
        }

        public static TemplateManager FromFile(string path)
        {
            return new TemplateManager(File.ReadAllText(path, Encoding.UTF8));
        }

        public void SetValue(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>
        /// Runs the handler's BeforeProcess, renders, runs AfterProcess and returns the page.
        /// </summary>
        public string Process()
        {
            if (Handler != null) Handler.BeforeProcess(this);
            int at = 0;
            string closedBy;
            StringBuilder page = new StringBuilder();
            Render(Parse(ref at, null, out closedBy), page, new List<KeyValuePair<string, object>>());
            if (Handler != null) Handler.AfterProcess(this);
            return page.ToString();
        }

        /// <summary>
        /// Which field is set tells the kind of node. Text marks literal text. If marks a condition
        /// in Tag with the Body and Else branches. Var marks a foreach whose list expression is in
        /// Tag. Anything else is a value tag.
        /// </summary>
        private class Node
        {
            public string Text, Tag, Var;
            public bool If;
            public List<Node> Body, Else;
        }

        /// <summary>
        /// Reads nodes up to the tag that closes the open block, if any; closedBy tells which.
        /// </summary>
        private List<Node> Parse(ref int at, string block, out string closedBy)
        {
            List<Node> nodes = new List<Node>();
            while (true)
            {
                // Text between the current position and the next tag becomes a Text node; at then
                // moves past the tag.
                Match m = Tag.Match(template, at);
                int end = m.Success ? m.Index : template.Length;
                if (end > at) nodes.Add(new Node { Text = template.Substring(at, end - at) });
                if (!m.Success)
                {
                    // Reaching the end of the template while a block is still open is an error.
                    if (block != null) throw new FormatException("{$ " + block + " $} is not closed");
                    closedBy = null;
                    return nodes;
                }
                at = m.Index + m.Length;
                string tag = m.Groups[1].Value;
                // For "foreach item in site.List", Var is "item" and Tag is "site.List". The loop
                // variable must consist of word characters.
                Match loop = Regex.Match(tag, @"^foreach\s+(\w+)\s+in\s+(.+)$");
                if (loop.Success)
                {
                    // The recursive call consumes the body up to the matching /foreach and
                    // advances at past it.
                    nodes.Add(new Node { Tag = loop.Groups[2].Value, Var = loop.Groups[1].Value, Body = Parse(ref at, "foreach", out closedBy) });
                }
                else if (tag.StartsWith("if "))
                {
                    // The body runs until {$ else $} or {$ /if $}. When else ends it, the else
                    // branch is parsed the same way up to /if. A bare "if" with no space after it
                    // is not an if tag.
                    Node node = new Node { Tag = tag.Substring(3).Trim(), If = true, Body = Parse(ref at, "if", out closedBy) };
                    if (closedBy == "else")
                        node.Else = Parse(ref at, "if", out closedBy);
                    nodes.Add(node);
                }
                else if ((tag == "else" && block == "if") || tag == "/" + block)
                {
                    closedBy = tag;
                    return nodes;
                }
                else nodes.Add(new Node { Tag = tag });
            }
        }

        private void Render(List<Node> nodes, StringBuilder page, List<KeyValuePair<string, object>> scope)
        {
            foreach (Node node in nodes)
            {
                if (node.Text != null)
                {
                    page.Append(node.Text);
                }
                else if (node.If)
                {
                    // An if without an else has a null Else, so a false test renders nothing.
                    List<Node> branch = IsThere(Evaluate(node.Tag, scope)) ? node.Body : node.Else;
                    if (branch != null) Render(branch, page, scope);
                }
                else if (node.Var != null)
                {
                    // A null or non-enumerable value renders nothing. A string is enumerable, so
                    // looping over one visits its characters.
                    IEnumerable list = Evaluate(node.Tag, scope) as IEnumerable;
                    if (list == null) continue;
                    foreach (object item in list)
                    {
                        // The loop variable is pushed for the body and popped after each item, so
                        // it shadows same-named values only inside the loop.
                        scope.Add(new KeyValuePair<string, object>(node.Var, item));
                        Render(node.Body, page, scope);
                        scope.RemoveAt(scope.Count - 1);
                    }
                }
                else
                {
                    page.Append(Evaluate(node.Tag, scope));
                }
            }
        }

        private static bool IsThere(object value)
        {
            // Only null, false, "" and an empty collection count as absent. The number 0 is
            // present, so {$ if count $} with count 0 renders the body.
            if (value == null || false.Equals(value) || "".Equals(value)) return false;
            ICollection list = value as ICollection;
            return list == null || list.Count > 0;
        }

        private object Evaluate(string expression, List<KeyValuePair<string, object>> scope)
        {
            // The greedy (.*) keeps nested parentheses in the argument text.
            // "Substring(item.Title, 20)" gives the name Substring and the arguments "item.Title,
            // 20".
            Match call = Regex.Match(expression, @"^(\w+)\s*\((.*)\)$", RegexOptions.Singleline);
            if (call.Success)
                return Call(call.Groups[1].Value, Arguments(call.Groups[2].Value, scope));
            // Drops the first and last characters; "'abc'" gives abc.
            if (expression.Length > 1 && (expression[0] == '"' || expression[0] == '\''))
                return expression.Substring(1, expression.Length - 2);
            int number;
            if (int.TryParse(expression, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number;
            string[] path = expression.Split('.');
            object value = null;
            // FindLastIndex picks the innermost loop variable of that name before the stored
            // values are looked at.
            int i = scope.FindLastIndex(kv => kv.Key.Equals(path[0], StringComparison.OrdinalIgnoreCase));
            if (i >= 0) value = scope[i].Value;
            else values.TryGetValue(path[0], out value);
            // Each later segment is read as a public instance property, or else a field, matched
            // ignoring case. A missing member or a null along the path makes the whole result
            // null.
            for (int p = 1; p < path.Length && value != null; p++)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
                PropertyInfo prop = value.GetType().GetProperty(path[p], flags);
                FieldInfo field = prop == null ? value.GetType().GetField(path[p], flags) : null;
                value = prop != null ? prop.GetValue(value, null) : field != null ? field.GetValue(value) : null;
            }
            return value;
        }

        private List<object> Arguments(string text, List<KeyValuePair<string, object>> scope)
        {
            List<object> args = new List<object>();
            // Splits at commas outside quoted strings. Quoted arguments keep their quotes so that
            // Evaluate reads them as literals.
            foreach (Match m in Regex.Matches(text, @"\s*(""[^""]*""|'[^']*'|[^,]+)\s*(,|$)"))
                if (m.Groups[1].Value.Trim().Length > 0)
                    args.Add(Evaluate(m.Groups[1].Value.Trim(), scope));
            return args;
        }

        private object Call(string name, List<object> args)
        {
            if (Handler != null)
            {
                foreach (MethodInfo method in Handler.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    // The first public method that reflection lists with a matching name, ignoring
                    // case, and the same argument count is taken. Overloads with equal counts are
                    // not told apart.
                    if (!method.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || parameters.Length != args.Count)
                        continue;
                    object[] values = new object[args.Count];
                    for (int i = 0; i < values.Length; i++)
                    {
                        Type type = parameters[i].ParameterType;
                        // Null arguments, and arguments already of the parameter's type, pass
                        // unchanged. Others go through ChangeType, so 20 becomes "20" for a string
                        // parameter. A failed conversion throws.
                        values[i] = args[i] == null || type.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
                    }
                    return method.Invoke(Handler, values);
                }
            }
            throw new MissingMethodException("The template calls " + name + " with " + args.Count + " arguments, which its handler does not have.");
        }
    }
}
