using System;
using System.IO;

namespace IISPLParserGenerator
{
	/// <summary>
	/// The runtime of a table-driven analyzer. A subclass fills trans, FinalStates and Lookaheads
	/// in Install and turns the state a token ended in into a result in Actions.
	/// </summary>
	public abstract class IISPLLexicalAnalyzer
	{
		/// <summary>
		/// Rows of {from state, to state, character code}. Where two rows fit, the first wins.
		/// </summary>
		protected int[,] trans;
		protected int[] FinalStates;
		/// <summary>
		/// Filled by the subclasses; acceptance comes from FinalStates alone.
		/// </summary>
		protected string[] Lookaheads;
		/// <summary>
		/// The text of the token just read.
		/// </summary>
		protected string lexbuf;
		private string input = "";
		private int pos = 0;

		protected abstract void Install();
		protected abstract object Actions(int state);

		/// <summary>
		/// Reads the whole file fn, starts at its beginning and fills the tables.
		/// </summary>
		public void install(string fn)
		{
			input = File.ReadAllText(fn);
			pos = 0;
			Install();
		}

		/// <summary>
		/// Reads one token and returns what Actions gives for the state it stopped in, or null where
		/// that state is not final. A character with no row from state 0 is taken alone, in state 0.
		/// </summary>
		public object lexan()
		{
			int start = pos;
			int state = 0;
			while (pos < input.Length)
			{
				int next = Move(state, input[pos]);
				if (next < 0)
					break;
				state = next;
				pos++;
			}
			if (pos == start && pos < input.Length)
				pos++;
			lexbuf = input.Substring(start, pos - start);
			if (Array.IndexOf(FinalStates, state) < 0)
				return null;
			return Actions(state);
		}

		/// <summary>
		/// True once all of the input has been read.
		/// </summary>
		public bool IsDone()
		{
			return pos >= input.Length;
		}

		private int Move(int state, int code)
		{
			for (int i = 0; i < trans.GetLength(0); i++)
				if (trans[i, 0] == state && trans[i, 2] == code)
					return trans[i, 1];
			return -1;
		}
	}
}
