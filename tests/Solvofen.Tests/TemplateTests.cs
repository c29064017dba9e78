using System;
using System.Collections.Generic;
using System.IO;
using Channel = Solvofen.Model.Channel;
using Solvofen.TemplateEngine;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The template rules the default theme relies on, rendered through VelocityHelper.
    /// </summary>
    public class TemplateTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "solvofen-theme-" + Guid.NewGuid().ToString("N"));

        public TemplateTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string Render(string template, Dictionary<string, object> vars)
        {
            File.WriteAllText(Path.Combine(dir, "t.html"), template);
            VelocityHelper vh = new VelocityHelper(dir + "/");
            foreach (var v in vars) vh.Put(v.Key, v.Value);
            return vh.BuildString("t.html");
        }

        [Fact]
        public void ReferencesGiveValuesPropertiesAndMethodResults()
        {
            var vars = new Dictionary<string, object>
            {
                { "channel", new Channel { ID = 7, Name = "新闻", Filename = "news" } },
                { "day", new DateTime(2013, 5, 1) },
                { "page", 2 }
            };
            Assert.Equal("新闻 news/7 $missing  $(x) #fff 2013-05-01",
                Render("$channel.Name ${channel.filename}/$channel.ID $missing $!missing $(x) #fff $day.ToString(\"yyyy-MM-dd\")", vars));
            Assert.Equal(new Pager().RenderPager(25, 2, 10, "/news/{0}", "F", "L", "P", "N", 1),
                Render("$pager.RenderPager(25, $page, 10, \"/${channel.Filename}/{0}\", 'F', 'L', 'P', 'N', 1)",
                    new Dictionary<string, object>(vars) { { "pager", new Pager() } }));
        }

        [Fact]
        public void ForeachIfAndSet()
        {
            var vars = new Dictionary<string, object>
            {
                { "list", new List<Channel> { new Channel { ID = 1, Name = "a", Showintop = true }, new Channel { ID = 2, Name = "b" }, new Channel { ID = 3, Name = "x" } } }
            };
            Assert.Equal("1:a(first), 2:b(hidden), 3:x(late) $velocityCount 3 none",
                Render("#foreach($c in $list)#if($velocityCount > 1), #end$velocityCount:$c.Name"
                    + "#if($c.ID == 2 && !$c.Showintop)(hidden)#elseif($c.Name != \"a\" || $c.ID >= 3)(late)#else(first)#end#end"
                    + " $velocityCount #set($n = $list.Count)$n#if($missing) some#else none#end", vars));
        }

        [Fact]
        public void ParseAndTemplateNamesIgnoringCase()
        {
            File.WriteAllText(Path.Combine(dir, "head.html"), "$title|");
            File.WriteAllText(Path.Combine(dir, "list.html"), "#parse(\"head.html\")body");
            VelocityHelper vh = new VelocityHelper(dir + "/");
            vh.Put("title", "T");
            Assert.Equal("T|body", vh.BuildString("List.html"));
            Assert.Throws<FormatException>(() => Render("#if($title)open", new Dictionary<string, object>()));
        }
    }
}
