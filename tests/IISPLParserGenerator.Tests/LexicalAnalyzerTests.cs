/*
 * Tests two analyzers, reached through the testlex2 and testlex3 aliases, by writing input text to
 * a temporary file, passing its path to each analyzer's Test method and checking what that method
 * writes to the console. Run owns the temporary file and the console swap. Count keeps the
 * captured text whole, while Print splits it into one entry per nonempty line.
 */
extern alias testlex2;
extern alias testlex3;

using System;
using System.IO;
using Xunit;
using Counter = testlex2::IISPLParserGenerator.myLexicalAnalyzer;
using Printer = testlex3::IISPLParserGenerator.myLexicalAnalyzer;

// Test prints on the shared Console, so the tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IISPLParserGenerator.Tests
{
    public class LexicalAnalyzerTests
    {
        static string Run(Action<string> test, string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            // Keeping the current writer lets the finally block put it back, so later tests do not
            // keep writing into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // The finally runs even when test throws, so the console is restored and the file
            // deleted before the exception reaches xUnit. Output is returned only on success.
            try
            {
                test(path);
            }
            finally
            {
                Console.SetOut(console);
                File.Delete(path);
            }
            return output.ToString();
        }

        static string Count(string text)
        {
            return Run(new Counter().Test, text);
        }

        static string[] Print(string text)
        {
            // RemoveEmptyEntries drops blank lines. That is why an empty file gives an empty array
            // rather than one empty string.
            return Run(new Printer().Test, text).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void Testlex2CountsEachKindOfToken()
        {
            Assert.Equal("String No: 10 Character No: 50 Line No: 2 Odd No: 1 Even No: 1 Integer No: 2 Real No: 1"
                + " Scientific No: 1 Identifier No: 4 Email No: 1",
                Count("ab a1b2 +35 -8\n3.14 2.5e10 3rd it's name@host.com\n"));
            // A carriage return ends a line too.
            Assert.Equal("String No: 1 Character No: 3 Line No: 1 Odd No: 0 Even No: 0 Integer No: 0 Real No: 0"
                + " Scientific No: 0 Identifier No: 1 Email No: 0",
                Count("ab\r"));
        }

        [Fact]
        public void Testlex3PrintsOneTokenALine()
        {
            Assert.Equal(new[] { "T_INT", "T_ID,x", ";", "T_IF", "T_ID,iffy", "T_RELOP, LE", "T_NUM, 12", "T_THEN",
                "T_ID,x", "=", "T_NUM, 2.5E+3", "+", "T_ID,y2", ";" },
                Print("int x;\nif iffy <= 12 then x = 2.5E+3 + y2;\n"));
        }

        [Fact]
        public void FirstFittingRowWins()
        {
            // From state 0, + goes to 3 before 10 and * to 8 before 10: +35 is one odd integer,
            // and * stops in 8, which is not final, so it is not counted as a character.
            Assert.Equal("String No: 1 Character No: 4 Line No: 0 Odd No: 1 Even No: 0 Integer No: 1 Real No: 0"
                + " Scientific No: 0 Identifier No: 0 Email No: 0",
                Count("+35 *"));
        }

        [Fact]
        public void TokenStoppingOutsideFinalStatesGivesNothing()
        {
            // "12." stops where no accepting result is printed, yet reading goes on and x is still
            // reported.
            Assert.Equal(new[] { "T_ID,x" }, Print("12. x"));
        }

        [Fact]
        public void CharacterWithoutRowFromStartIsSkippedAlone()
        {
            // @ is taken alone as one character and prints nothing, leaving x and y as separate
            // tokens on either side.
            Assert.Equal(new[] { "T_ID,x", "T_ID,y" }, Print("x@y"));
        }

        [Fact]
        public void TokenCutOffByEndOfFileIsAccepted()
        {
            // With no trailing newline the number ends at the end of input, and lexan keeps the
            // state it reached there.
            Assert.Equal(new[] { "T_ID,x", "=", "T_NUM, 2.5E+3" }, Print("x = 2.5E+3"));
        }

        [Fact]
        public void EmptyFileGivesNoTokens()
        {
            Assert.Empty(Print(""));
            Assert.Equal("String No: 0 Character No: 0 Line No: 0 Odd No: 0 Even No: 0 Integer No: 0 Real No: 0"
                + " Scientific No: 0 Identifier No: 0 Email No: 0",
                Count(""));
        }
    }
}
