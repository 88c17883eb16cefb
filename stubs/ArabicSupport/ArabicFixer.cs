// Stand-in for the ArabicSupport plug-in (not the real plug-in): Arabic-script shaping for a left-to-right text renderer — joining forms, lam-alef, right-to-left order.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport {
	public static class ArabicFixer {
		// letter -> presentation forms: isolated, final, initial, medial (the last two 0 for letters that join only to the letter before them)
		static readonly Dictionary<char, char[]> forms = new Dictionary<char, char[]>();

		static ArabicFixer() {
			// Right-joining letters of the basic block: (letter, isolated form); the final form follows it.
			int[] rightJoining = {
				0x0622, 0xFE81, 0x0623, 0xFE83, 0x0624, 0xFE85, 0x0625, 0xFE87, 0x0627, 0xFE8D, 0x0629, 0xFE93,
				0x062F, 0xFEA9, 0x0630, 0xFEAB, 0x0631, 0xFEAD, 0x0632, 0xFEAF, 0x0648, 0xFEED, 0x0649, 0xFEEF,
				0x0688, 0xFB88, 0x0698, 0xFB8A, 0x0691, 0xFB8C, 0x06BA, 0xFB9E, 0x06D2, 0xFBAE };
			for (int i = 0; i < rightJoining.Length; i += 2)
				forms[(char)rightJoining[i]] = new[] { (char)rightJoining[i + 1], (char)(rightJoining[i + 1] + 1), '\0', '\0' };
			// Dual-joining letters: (letter, isolated form); final, initial and medial follow it in that order.
			int[] dualJoining = {
				0x0626, 0xFE89, 0x0628, 0xFE8F, 0x062A, 0xFE95, 0x062B, 0xFE99, 0x062C, 0xFE9D, 0x062D, 0xFEA1,
				0x062E, 0xFEA5, 0x0633, 0xFEB1, 0x0634, 0xFEB5, 0x0635, 0xFEB9, 0x0636, 0xFEBD, 0x0637, 0xFEC1,
				0x0638, 0xFEC5, 0x0639, 0xFEC9, 0x063A, 0xFECD, 0x0641, 0xFED1, 0x0642, 0xFED5, 0x0643, 0xFED9,
				0x0644, 0xFEDD, 0x0645, 0xFEE1, 0x0646, 0xFEE5, 0x0647, 0xFEE9, 0x064A, 0xFEF1,
				0x067E, 0xFB56, 0x0679, 0xFB66, 0x0686, 0xFB7A, 0x06A9, 0xFB8E, 0x06AF, 0xFB92,
				0x06C1, 0xFBA6, 0x06BE, 0xFBAA, 0x06CC, 0xFBFC };
			for (int i = 0; i < dualJoining.Length; i += 2) {
				int f = dualJoining[i + 1];
				forms[(char)dualJoining[i]] = new[] { (char)f, (char)(f + 1), (char)(f + 2), (char)(f + 3) };
			}
		}

		static bool IsMark(char c) { return (c >= '\u064B' && c <= '\u065F') || c == '\u0670'; }
		static bool IsArabic(char c) { return (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFEFC'); }
		static bool JoinsForward(char c) { char[] f; return c == '\u0640' || (forms.TryGetValue(c, out f) && f[2] != '\0'); }
		static bool Joins(char c) { return c == '\u0640' || forms.ContainsKey(c); }

		/// <summary>Shapes each line of text and puts it in visual (left-to-right display) order.</summary>
		public static string Fix(string text) {
			// Text with no Arabic-script letter is left as it is.
			if (string.IsNullOrEmpty(text) || !System.Linq.Enumerable.Any(text, IsArabic))
				return text;
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = Reorder(Shape(lines[i]));
			return string.Join("\n", lines);
		}

		// Neighbouring letter in the given direction, skipping vowel marks; '\0' when none.
		static char Neighbour(string s, int i, int step) {
			for (i += step; i >= 0 && i < s.Length; i += step)
				if (!IsMark(s[i]))
					return s[i];
			return '\0';
		}

		static string Shape(string s) {
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				char[] f;
				if (!forms.TryGetValue(c, out f)) {
					sb.Append(c);
					continue;
				}
				bool joinBefore = JoinsForward(Neighbour(s, i, -1));
				char next = Neighbour(s, i, 1);
				if (c == '\u0644' && (next == '\u0622' || next == '\u0623' || next == '\u0625' || next == '\u0627')) {
					// lam + alef: one ligature (isolated, final follows it); marks between them are kept after it
					char lig = next == '\u0622' ? '\uFEF5' : next == '\u0623' ? '\uFEF7' : next == '\u0625' ? '\uFEF9' : '\uFEFB';
					sb.Append(joinBefore ? (char)(lig + 1) : lig);
					for (i++; s[i] != next; i++)
						sb.Append(s[i]);
					continue;
				}
				bool joinAfter = f[2] != '\0' && Joins(next);
				sb.Append(joinBefore ? (joinAfter ? f[3] : f[1]) : (joinAfter ? f[2] : f[0]));
			}
			return sb.ToString();
		}

		// Left-to-right runs (Latin letters and digits, with . , : / % inside them) keep their order; everything
		// else is reversed, a letter staying ahead of its vowel marks, brackets mirrored.
		static string Reorder(string s) {
			List<string> units = new List<string>();
			int i = 0;
			while (i < s.Length) {
				int start = i;
				if (IsLtr(s[i])) {
					while (i < s.Length && (IsLtr(s[i]) || (i + 1 < s.Length && ".,:/%".IndexOf(s[i]) >= 0 && IsLtr(s[i + 1]))))
						i++;
					units.Add(s.Substring(start, i - start));
					continue;
				}
				i++;
				while (i < s.Length && IsMark(s[i]))
					i++;
				string u = s.Substring(start, i - start);
				units.Add(u == "(" ? ")" : u == ")" ? "(" : u == "[" ? "]" : u == "]" ? "[" : u);
			}
			units.Reverse();
			return string.Concat(units);
		}

		static bool IsLtr(char c) { return char.IsDigit(c) || (!IsArabic(c) && char.IsLetter(c)); }
	}
}
