/*
 * Entry point that creates a myLexicalAnalyzer and calls its Test method on one text file.
 */
namespace testlex_2
{
    class Program
    {
        static void Main(string[] args)
        {
            IISPLParserGenerator.myLexicalAnalyzer ls = new IISPLParserGenerator.myLexicalAnalyzer();
            // The relative path resolves against the process's current working directory.
            ls.Test("../../test2.txt");  
        }
    }
}
