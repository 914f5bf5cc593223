/*
 * Creates a myLexicalAnalyzer and calls its Test method once, passing a relative path to
 * testlex3.txt.
 */
using IISPLParserGenerator;

namespace testlex_3
{
    class Program
    {
        static void Main(string[] args)
        {
            myLexicalAnalyzer m = new myLexicalAnalyzer();
            m.Test(@"../../testlex3.txt");
        }
    }
}
