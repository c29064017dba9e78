// Stand-in for NVelocity, the .NET port of the Apache Velocity template engine, which no package
// registry reachable here serves. It has only the members Solvofen.TemplateEngine.VelocityHelper
// calls (VelocityEngine.SetProperty/Init/GetTemplate, VelocityContext.Put, Template.Merge) and
// interprets the part of the Velocity Template Language the shipped theme uses:
//   $var  $!var  ${var}  $a.Prop  $a.Method(args)   (args: ints, 'strings', "strings with $refs", references)
//   #foreach($x in $list) ... #end                  ($velocityCount counts from 1)
//   #if(...) #elseif(...) #else #end                (== != < > <= >= && || ! and parentheses)
//   #set($x = ...)   #parse("file")
// A reference whose value is null is written out as its own text ($!var writes nothing). Members are
// looked up ignoring case, as NVelocity does. Anything else in a template is plain text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NVelocity.Runtime;

namespace NVelocity.Runtime
{
    /// <summary>Names of the engine properties.</summary>
    public static class RuntimeConstants
    {
        /// <summary>Folder the templates are read from.</summary>
        public const string FILE_RESOURCE_LOADER_PATH = "file.resource.loader.path";
        /// <summary>Encoding of the template files.</summary>
        public const string INPUT_ENCODING = "input.encoding";
    }
}

namespace NVelocity.App
{
    /// <summary>Reads and parses templates from the folder set by FILE_RESOURCE_LOADER_PATH.</summary>
    public class VelocityEngine
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        string path = ".";
        Encoding encoding = Encoding.UTF8;

        public void SetProperty(string key, object value)
        {
            properties[key] = value;
        }

        public void Init()
        {
            object value;
            if (properties.TryGetValue(RuntimeConstants.FILE_RESOURCE_LOADER_PATH, out value)) path = value.ToString();
            if (properties.TryGetValue(RuntimeConstants.INPUT_ENCODING, out value)) encoding = Encoding.GetEncoding(value.ToString());
        }

        /// <summary>Reads and parses a template; a missing file throws FileNotFoundException, bad syntax FormatException.</summary>
        public Template GetTemplate(string name)
        {
            string text = File.ReadAllText(Path.Combine(path, name), encoding);
            return new Template(this, new Parser(text, name).ParseTemplate());
        }
    }
}

namespace NVelocity
{
    using NVelocity.App;

    /// <summary>The variables a template sees.</summary>
    public class VelocityContext
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public object Put(string key, object value)
        {
            object old = Get(key);
            Values[key] = value;
            return old;
        }

        public object Get(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>A parsed template.</summary>
    public class Template
    {
        readonly VelocityEngine engine;
        readonly List<Node> nodes;

        internal Template(VelocityEngine engine, List<Node> nodes)
        {
            this.engine = engine;
            this.nodes = nodes;
        }

        public void Merge(VelocityContext context, TextWriter writer)
        {
            Render(new Scope { Context = context, Engine = engine }, writer);
        }

        internal void Render(Scope scope, TextWriter writer)
        {
            Node.RenderAll(nodes, scope, writer);
        }
    }
}
