// Part of the NVelocity stand-in (see VelocityEngine.cs): the parsed template and how it renders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NVelocity.App;

namespace NVelocity
{
    /// <summary>What rendering needs: the variables, the engine (for #parse) and the #parse depth.</summary>
    internal class Scope
    {
        public VelocityContext Context;
        public VelocityEngine Engine;
        public int Depth;
    }

    internal abstract class Node
    {
        public abstract void Render(Scope scope, TextWriter writer);

        public static void RenderAll(List<Node> nodes, Scope scope, TextWriter writer)
        {
            foreach (Node node in nodes) node.Render(scope, writer);
        }
    }

    internal class TextNode : Node
    {
        public string Text;
        public override void Render(Scope scope, TextWriter writer) { writer.Write(Text); }
    }

    /// <summary>$ref in text: its value, or its own text when null ($!ref: nothing).</summary>
    internal class RefNode : Node
    {
        public Reference Ref;
        public override void Render(Scope scope, TextWriter writer)
        {
            object value = Ref.Eval(scope);
            writer.Write(value != null ? value.ToString() : Ref.Quiet ? "" : Ref.Source);
        }
    }

    /// <summary>#set($name = expr); as in Velocity, a null value leaves the variable as it was.</summary>
    internal class SetNode : Node
    {
        public string Name;
        public Expr Value;
        public override void Render(Scope scope, TextWriter writer)
        {
            object value = Value.Eval(scope);
            if (value != null) scope.Context.Values[Name] = value;
        }
    }

    internal class IfNode : Node
    {
        public List<Expr> Conditions = new List<Expr>();
        public List<List<Node>> Bodies = new List<List<Node>>();
        public List<Node> Else;
        public override void Render(Scope scope, TextWriter writer)
        {
            for (int i = 0; i < Conditions.Count; i++)
            {
                if (Expr.Truth(Conditions[i].Eval(scope)))
                {
                    RenderAll(Bodies[i], scope, writer);
                    return;
                }
            }
            if (Else != null) RenderAll(Else, scope, writer);
        }
    }

    /// <summary>#foreach($var in $list): a map gives its values; the loop variable and $velocityCount are restored afterwards.</summary>
    internal class ForeachNode : Node
    {
        public string Var;
        public Expr List;
        public List<Node> Body;
        public override void Render(Scope scope, TextWriter writer)
        {
            object list = List.Eval(scope);
            IEnumerable items = list is IDictionary ? ((IDictionary)list).Values : list is string ? null : list as IEnumerable;
            if (items == null) return;
            Dictionary<string, object> values = scope.Context.Values;
            object oldVar = scope.Context.Get(Var), oldCount = scope.Context.Get("velocityCount");
            int count = 0;
            foreach (object item in items)
            {
                values[Var] = item;
                values["velocityCount"] = ++count;
                RenderAll(Body, scope, writer);
            }
            Restore(values, Var, oldVar);
            Restore(values, "velocityCount", oldCount);
        }

        static void Restore(Dictionary<string, object> values, string key, object old)
        {
            if (old == null) values.Remove(key); else values[key] = old;
        }
    }

    /// <summary>#parse("file"): renders another template of the same folder with the same variables (at most 10 deep).</summary>
    internal class ParseNode : Node
    {
        public Expr File;
        public override void Render(Scope scope, TextWriter writer)
        {
            if (scope.Depth >= 10) throw new InvalidOperationException("#parse nested more than 10 deep");
            Template template = scope.Engine.GetTemplate(Convert.ToString(File.Eval(scope)));
            template.Render(new Scope { Context = scope.Context, Engine = scope.Engine, Depth = scope.Depth + 1 }, writer);
        }
    }

    internal abstract class Expr
    {
        public abstract object Eval(Scope scope);

        /// <summary>null and false are false; any other value is true.</summary>
        public static bool Truth(object value)
        {
            return value is bool ? (bool)value : value != null;
        }
    }

    internal class Literal : Expr
    {
        public object Value;
        public override object Eval(Scope scope) { return Value; }
    }

    /// <summary>A double-quoted string: the references in it are filled in.</summary>
    internal class Interpolated : Expr
    {
        public List<Node> Parts;
        public override object Eval(Scope scope)
        {
            StringWriter writer = new StringWriter();
            Node.RenderAll(Parts, scope, writer);
            return writer.ToString();
        }
    }

    internal class Not : Expr
    {
        public Expr Operand;
        public override object Eval(Scope scope) { return !Truth(Operand.Eval(scope)); }
    }

    internal class Binary : Expr
    {
        public string Op;
        public Expr Left, Right;

        public override object Eval(Scope scope)
        {
            if (Op == "&&") return Truth(Left.Eval(scope)) && Truth(Right.Eval(scope));
            if (Op == "||") return Truth(Left.Eval(scope)) || Truth(Right.Eval(scope));
            object a = Left.Eval(scope), b = Right.Eval(scope);
            if (IsNumber(a) && IsNumber(b))
            {
                int c = Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
                switch (Op)
                {
                    case "==": return c == 0;
                    case "!=": return c != 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    default: return c >= 0;
                }
            }
            // Other values: equal when both are null, or by Equals for the same type and by their
            // text for different types; < > <= >= are false.
            bool equal = a == null || b == null ? a == b : a.GetType() == b.GetType() ? a.Equals(b) : a.ToString() == b.ToString();
            if (Op == "==") return equal;
            if (Op == "!=") return !equal;
            return false;
        }

        internal static bool IsNumber(object o)
        {
            return o != null && IsNumberType(o.GetType());
        }

        internal static bool IsNumberType(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return !type.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }

    /// <summary>One step of a reference: .Name (property) or .Name(args) (method).</summary>
    internal class Step
    {
        public string Name;
        public List<Expr> Args;
    }

    /// <summary>$name.Step.Step...; null as soon as a step gives null or cannot be found.</summary>
    internal class Reference : Expr
    {
        public string Name;
        public List<Step> Steps = new List<Step>();
        public bool Quiet;
        public string Source;

        public override object Eval(Scope scope)
        {
            object value = scope.Context.Get(Name);
            foreach (Step step in Steps)
            {
                if (value == null) return null;
                if (step.Args == null)
                {
                    value = GetProperty(value, step.Name);
                }
                else
                {
                    object[] args = new object[step.Args.Count];
                    for (int i = 0; i < args.Length; i++) args[i] = step.Args[i].Eval(scope);
                    value = Invoke(value, step.Name, args);
                }
            }
            return value;
        }

        static object GetProperty(object target, string name)
        {
            IDictionary map = target as IDictionary;
            if (map != null) return map.Contains(name) ? map[name] : null;
            PropertyInfo found = null;
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || !string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) continue;
                if (found == null || p.Name == name) found = p;
            }
            return found == null ? null : found.GetValue(target, null);
        }

        /// <summary>Picks the public method of that name and argument count whose parameters fit the
        /// arguments best (same type, then assignable, then a number converted to another number type).</summary>
        static object Invoke(object target, string name, object[] args)
        {
            MethodInfo best = null;
            object[] bestArgs = null;
            int bestScore = -1;
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != args.Length || !string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)) continue;
                object[] converted = new object[args.Length];
                int score = m.Name == name ? 1 : 0;
                for (int i = 0; i < args.Length && score >= 0; i++)
                {
                    int fit = Fit(args[i], ps[i].ParameterType, out converted[i]);
                    score = fit < 0 ? -1 : score + fit;
                }
                if (score > bestScore)
                {
                    best = m;
                    bestArgs = converted;
                    bestScore = score;
                }
            }
            if (best == null) return null;
            try
            {
                return best.Invoke(target, bestArgs);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the invoked method comes out as itself here, whereas
                // Velocity wraps it in a MethodInvocationException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static int Fit(object arg, Type type, out object value)
        {
            value = arg;
            if (arg == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null ? 1 : -1;
            if (arg.GetType() == type) return 4;
            if (type.IsInstanceOfType(arg)) return 3;
            Type numberType = Nullable.GetUnderlyingType(type) ?? type;
            if (Binary.IsNumber(arg) && Binary.IsNumberType(numberType))
            {
                try
                {
                    value = Convert.ChangeType(arg, numberType);
                    return 2;
                }
                catch (OverflowException)
                {
                }
            }
            return -1;
        }
    }
}
