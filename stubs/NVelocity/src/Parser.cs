// Part of the NVelocity stand-in (see VelocityEngine.cs): turns template text into nodes.
using System;
using System.Collections.Generic;
using System.Text;

namespace NVelocity
{
    internal class Parser
    {
        readonly string src;
        readonly string name;
        int pos;

        public Parser(string src, string name)
        {
            this.src = src;
            this.name = name;
        }

        public List<Node> ParseTemplate()
        {
            string end;
            List<Node> nodes = ParseBlock(out end);
            if (end != null) throw Error("#" + end + " without #if or #foreach");
            return nodes;
        }

        /// <summary>Reads nodes up to the end of the text or to #end, #else or #elseif (named in end).</summary>
        List<Node> ParseBlock(out string end)
        {
            List<Node> nodes = new List<Node>();
            StringBuilder text = new StringBuilder();
            end = null;
            while (pos < src.Length)
            {
                char c = src[pos];
                int start = pos;
                if (c == '$')
                {
                    Reference r = TryReference();
                    if (r != null)
                    {
                        Flush(text, nodes);
                        nodes.Add(new RefNode { Ref = r });
                        continue;
                    }
                }
                else if (c == '#')
                {
                    // The template comment forms ## and #* *# are not recognised here, so they are
                    // written out as text; Velocity drops them. A backslash before $ or # does not
                    // escape anything either.
                    pos++;
                    string directive = Ident();
                    if (directive == "end" || directive == "else" || directive == "elseif")
                    {
                        Flush(text, nodes);
                        end = directive;
                        return nodes;
                    }
                    if ((directive == "if" || directive == "foreach" || directive == "set" || directive == "parse") && Skip('('))
                    {
                        Flush(text, nodes);
                        nodes.Add(Directive(directive));
                        continue;
                    }
                    pos = start;
                }
                text.Append(c);
                pos = start + 1;
            }
            Flush(text, nodes);
            return nodes;
        }

        /// <summary>The rest of a directive, read after its opening parenthesis.</summary>
        Node Directive(string directive)
        {
            string end;
            switch (directive)
            {
                case "if":
                    IfNode node = new IfNode();
                    do
                    {
                        node.Conditions.Add(ParseOr());
                        Expect(')');
                        node.Bodies.Add(ParseBlock(out end));
                    } while (end == "elseif" && Skip('('));
                    if (end == "else") node.Else = ParseBlock(out end);
                    if (end != "end") throw Error("#if without #end");
                    return node;
                case "foreach":
                    ForeachNode loop = new ForeachNode();
                    Expect('$');
                    loop.Var = Ident();
                    Ws();
                    if (loop.Var == null || Ident() != "in") throw Error("#foreach needs ($name in list)");
                    loop.List = ParseOr();
                    Expect(')');
                    loop.Body = ParseBlock(out end);
                    if (end != "end") throw Error("#foreach without #end");
                    return loop;
                case "set":
                    SetNode set = new SetNode();
                    Expect('$');
                    set.Name = Ident();
                    if (set.Name == null) throw Error("#set needs a variable");
                    Expect('=');
                    set.Value = ParseOr();
                    Expect(')');
                    return set;
                default:
                    ParseNode parse = new ParseNode { File = ParseOr() };
                    Expect(')');
                    return parse;
            }
        }

        Expr ParseOr()
        {
            Expr left = ParseAnd();
            while (Skip("||")) left = new Binary { Op = "||", Left = left, Right = ParseAnd() };
            return left;
        }

        Expr ParseAnd()
        {
            Expr left = ParseComparison();
            while (Skip("&&")) left = new Binary { Op = "&&", Left = left, Right = ParseComparison() };
            return left;
        }

        Expr ParseComparison()
        {
            Expr left = ParsePrimary();
            foreach (string op in new[] { "==", "!=", "<=", ">=", "<", ">" })
            {
                if (Skip(op)) return new Binary { Op = op, Left = left, Right = ParsePrimary() };
            }
            return left;
        }

        Expr ParsePrimary()
        {
            Ws();
            if (pos >= src.Length) throw Error("unexpected end of template");
            char c = src[pos];
            if (c == '(')
            {
                pos++;
                Expr inner = ParseOr();
                Expect(')');
                return inner;
            }
            if (c == '!')
            {
                pos++;
                return new Not { Operand = ParsePrimary() };
            }
            if (c == '$')
            {
                Reference r = TryReference();
                if (r != null) return r;
            }
            if (c == '"' || c == '\'')
            {
                int close = src.IndexOf(c, pos + 1);
                if (close < 0) throw Error("string without its closing quote");
                string body = src.Substring(pos + 1, close - pos - 1);
                pos = close + 1;
                if (c == '\'') return new Literal { Value = body };
                return new Interpolated { Parts = new Parser(body, name).ParseTemplate() };
            }
            if (char.IsDigit(c) || c == '-' && pos + 1 < src.Length && char.IsDigit(src[pos + 1]))
            {
                int start = pos++;
                while (pos < src.Length && char.IsDigit(src[pos])) pos++;
                return new Literal { Value = int.Parse(src.Substring(start, pos - start)) };
            }
            string word = Ident();
            if (word == "true" || word == "false") return new Literal { Value = word == "true" };
            // Arithmetic such as $a + 1, list literals and [1..n] ranges end here with a
            // FormatException, whereas Velocity accepts them.
            throw Error("unexpected text in an expression");
        }

        /// <summary>$name, $!name, ${name}, $!{name}, each followed by .Name or .Name(args) steps;
        /// null (position unchanged) when the $ does not start a reference.</summary>
        Reference TryReference()
        {
            int start = pos;
            pos++;
            Reference r = new Reference();
            if (pos < src.Length && src[pos] == '!')
            {
                r.Quiet = true;
                pos++;
            }
            bool brace = pos < src.Length && src[pos] == '{';
            if (brace) pos++;
            r.Name = Ident();
            if (r.Name == null)
            {
                pos = start;
                return null;
            }
            while (pos + 1 < src.Length && src[pos] == '.' && IsIdentStart(src[pos + 1]))
            {
                pos++;
                Step step = new Step { Name = Ident() };
                if (pos < src.Length && src[pos] == '(')
                {
                    pos++;
                    step.Args = new List<Expr>();
                    if (!Skip(')'))
                    {
                        do step.Args.Add(ParseOr()); while (Skip(','));
                        Expect(')');
                    }
                }
                r.Steps.Add(step);
            }
            if (brace && !(pos < src.Length && src[pos++] == '}'))
            {
                pos = start;
                return null;
            }
            r.Source = src.Substring(start, pos - start);
            return r;
        }

        string Ident()
        {
            if (pos >= src.Length || !IsIdentStart(src[pos])) return null;
            int start = pos;
            while (pos < src.Length && (IsIdentStart(src[pos]) || src[pos] >= '0' && src[pos] <= '9')) pos++;
            return src.Substring(start, pos - start);
        }

        static bool IsIdentStart(char c)
        {
            return c < 128 && char.IsLetter(c) || c == '_';
        }

        void Ws()
        {
            while (pos < src.Length && char.IsWhiteSpace(src[pos])) pos++;
        }

        /// <summary>Skips white space, then the given text if it comes next.</summary>
        bool Skip(string s)
        {
            Ws();
            if (string.CompareOrdinal(src, pos, s, 0, s.Length) != 0) return false;
            pos += s.Length;
            return true;
        }

        bool Skip(char c)
        {
            return Skip(c.ToString());
        }

        void Expect(char c)
        {
            if (!Skip(c)) throw Error("'" + c + "' expected");
        }

        static void Flush(StringBuilder text, List<Node> nodes)
        {
            if (text.Length == 0) return;
            nodes.Add(new TextNode { Text = text.ToString() });
            text.Clear();
        }

        FormatException Error(string message)
        {
            int line = 1;
            for (int i = 0; i < pos && i < src.Length; i++) if (src[i] == '\n') line++;
            return new FormatException(string.Format("{0}, line {1}: {2}", name, line, message));
        }
    }
}
