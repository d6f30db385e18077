/*
 * Runs the lexer and parser over sample text, with the test class itself as IModelBuilder, and
 * records each call as a pipe-joined string for comparison. One test checks that values reach the
 * builder exactly as written. The other checks that malformed input raises G3DException with a
 * message.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using GeometryViz3D.Model;
using Xunit;

namespace GeometryViz3D.Tests
{
    public class G3DGrammarTests : IModelBuilder
    {
        private readonly List<string> m_calls = new List<string>();

        void IModelBuilder.AddPoint(string id, string x, string y, string z, string text)
        {
            // "<null>" marks omitted text, which keeps it apart from the empty string that ""
            // yields.
            m_calls.Add(string.Join("|", "point", id, x, y, z, text ?? "<null>"));
        }

        void IModelBuilder.AddLine(string id, string p1, string p2, string color)
        {
            m_calls.Add(string.Join("|", "line", id, p1, p2, color ?? "<null>"));
        }

        // lexer and parser joined as ModelBuilder.Build joins them
        private void Parse(string text)
        {
            G3DParser parser = new G3DParser(new CommonTokenStream(new G3DLexer(new ANTLRStringStream(text))));
            // Must be set before model(), because the parser calls the builder while parsing.
            parser.ModelBuilder = this;
            parser.model();
        }

        [Fact]
        public void ItemsReachTheBuilderAsWritten()
        {
            // Mixes \r\n, a blank line, and a tab between two lines on one row. Numbers such as
            // +0.25 and 1e3 pass through unchanged, and quotes are stripped from the text.
            Parse("point A = 1 2 3 \"top\"\r\n" +
                  "point B = -1.5 +0.25 2.5E-05 \"\"\n" +
                  "point C = 1e3 0 -7\n\n" +
                  "line L1 = A B Red\tline L2 = B C\n");

            Assert.Equal(new[] {
                "point|A|1|2|3|top",
                "point|B|-1.5|+0.25|2.5E-05|",
                "point|C|1e3|0|-7|<null>",
                "line|L1|A|B|Red",
                "line|L2|B|C|<null>"
            }, m_calls);
        }

        [Theory]
        [InlineData("point A = 1 2 3\nline L = A")]
        [InlineData("point A = 1 2 3 \"open")]
        [InlineData("point A = 1 2")]
        public void MalformedModelRaisesG3DException(string text)
        {
            G3DException e = Assert.Throws<G3DException>(() => Parse(text));
            Assert.False(string.IsNullOrEmpty(e.Message));
        }
    }
}
