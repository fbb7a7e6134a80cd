/*
 * Renders a fixed catalogue of administrator rights as an HTML table of checkboxes. GetPowers
 * fills a three-dimensional string array with section headings, right labels and one further
 * string per right, all run through AGydN. BuildPowerTable walks that array by section and by
 * right, writing a heading row and then a row of checkboxes per section. A checkbox is ticked when
 * its two-digit code appears in the caller's delimited list. Nothing is shared between calls, so
 * the catalogue is rebuilt each time.
 */
using System;
using AT8xNAWgb;

namespace Stat.Security
{
	/// <summary>
	/// Holds no state; both methods work only on their arguments and locals.
	/// </summary>
	internal class AdminPowerTable
	{
		/// <summary>
		/// Returns a new catalogue on every call. Each first index is a section, and [i,0,0] is its
		/// heading. For right j (from 1), [i,j,0] is its label and [i,0,j] is its paired string.
		/// Unset slots stay null.
		/// </summary>
		public string[,,] GetPowers()
		{
			// Gives 6 sections with up to 7 rights each, because index 0 of the second dimension
			// is the heading. Every section and right index is a single digit, so every code built
			// from them has exactly two characters.
			string[,,] array = new string[6, 8, 8];
			array[0, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("+3zffk2Rbn8=");
			array[0, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("+3zffuFPb2A=");
			array[0, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBXAGUAYgBDAG8AbgBmAGkAZwAuAEEAcwBwAHgA");
			array[0, 2, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("bFH4U+FPb2A=");
			array[0, 0, 2] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBDAG8AbQBwAGEAbgB5AC4AQQBzAHAAeAA=");
			array[0, 3, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("+3zffs2RL1Q=");
			array[0, 0, 3] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UgBlAHMAZQB0AC4AQQBzAHAAeAA=");
			array[0, 4, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("336hi/5WB2g=");
			array[0, 0, 4] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBTAHQAYQB0AEwAbwBnAG8ALgBBAHMAcAB4AA==");
			array[0, 5, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("rpD2Tg1noVI=");
			array[0, 0, 5] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBTAHQAbQBwAC4AQQBzAHAAeAA=");
			array[0, 6, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UX/ZevxbKoI=");
			array[0, 0, 6] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TgBhAHYAaQBnAGEAdABlAC4AQQBzAHAAeAA=");
			array[1, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UX/ZeqF7BnQ=");
			array[1, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("2Xq5cBdSaIg=");
			array[1, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBXAGUAYgBMAGkAcwB0AC4AQQBzAHAAeAA=");
			array[1, 2, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("zpiRTpxp");
			array[1, 0, 2] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBpAHQAZQBzAFIAYQBuAGsALgBhAHMAcAB4AA==");
			array[2, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("Jo03YqF7BnQ=");
			array[2, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("oXsGdFhUoXsGdA==");
			array[2, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBhAHMAdABlAHIALgBhAHMAcAB4AA==");
			array[2, 2, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("KHU3YqF7BnQ=");
			array[2, 0, 2] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBVAHMAZQByAEwAaQBzAHQALgBBAHMAcAB4AA==");
			array[3, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("4U9vYKF7BnQ=");
			array[3, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UX/ZemxRSlQ=");
			array[3, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBOAG8AdABpAGYAeQAuAGEAcwBwAHgA");
			array[3, 2, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("sGX7lVqAJnE=");
			array[3, 0, 2] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBOAGUAdwBzAC4AYQBzAHAAeAA=");
			array[3, 3, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("KHU3Ys1TiJk=");
			array[3, 0, 3] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBNAGUAcwBzAGEAZwBlAC4AYQBzAHAAeAA=");
			array[4, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UX/Zen9eSlQ=");
			array[4, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("f15KVKF7BnQ=");
			array[4, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("TQBGAHIAZQBuAGQATABpAGMAawAuAGEAcwBwAHgAfABNAFMAcABvAG4AcwBvAHIATABpAG4AawAuAGEAcwBwAHgAfABNAEEAZABJAG0AZwAuAGEAcwBwAHgAfABNAEEAZABDAG8AZABlAC4AYQBzAHAAeAA=");
			array[5, 0, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("gGIvZ1hUE046Uw==");
			array[5, 1, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("+3zfftCPTIg=");
			array[5, 0, 1] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBBAHAAcABSAHUAbgBlAGQALgBhAHMAcAB4AA==");
			array[5, 2, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("kG5wZW5j");
			array[5, 0, 2] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBEAGEAdABhAGIAYQBzAGUALgBhAHMAcAB4AA==");
			array[5, 3, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("E39YW3BlbmM=");
			array[5, 0, 3] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBDAGEAYwBoAGUALgBhAHMAcAB4AA==");
			array[5, 4, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("XE8aTsVgtVE=");
			array[5, 0, 4] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBUAGEAcwBrAC4AYQBzAHAAeAA=");
			array[5, 5, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("C3qPXqViGZU=");
			array[5, 0, 5] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBFAHIAcgBvAHIALgBhAHMAcAB4AA==");
			array[5, 6, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("R1OnfsJTA4A=");
			array[5, 0, 6] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("UwBoAG8AdwBDAG8AbgBzAHUAbAB0AC4AYQBzAHAAeAA=");
			array[5, 7, 0] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("O23DjQdjcGU=");
			array[5, 0, 7] = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("IABTAGgAbwB3AEEAYwB0AGkAdgBlAC4AYQBzAHAAeAA=");
			return array;
		}

		/// <summary>
		/// Takes the held rights as one delimited string and returns the table markup. It reads
		/// only the heading slots [i,0,0] and the label slots [i,j,0].
		/// </summary>
		public string BuildPowerTable(string powers)
		{
			string[,,] array = GetPowers();
			// Wraps the list in the delimiter on both ends so that every held code, including the
			// first and last, is matched by the same delimited search below. A null or empty list
			// leaves nothing to match, and no box is ticked.
			powers = AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("LAA=") + powers + AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("LAA=");
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAB0AGEAYgBsAGUAIAB3AGkAZAB0AGgAPQAnADkAOAAlACcAIABjAGUAbABsAHAAYQBkAGQAaQBuAGcAPQAiADUAIgAgAGMAZQBsAGwAcwBwAGEAYwBpAG4AZwA9ACIAMAAiACAAYgBvAHIAZABlAHIAPQAiADAAIgA+AA=="));
			// Sections are written in index order, 0 to 5.
			for (int i = 0; i < array.GetLength(0); i++)
			{
				// Each section opens with a full-width heading row that shows its [i,0,0] text.
				stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAB0AHIAPgA8AHQAZAAgAGgAZQBpAGcAaAB0AD0AMgA1ACAAYwBsAGEAcwBzAD0AZgBvAHIAdQBtAFIAbwB3AEgAaQBnAGgAbABpAGcAaAB0ACAAYwBvAGwAcwBwAGEAbgA9ADIAIABhAGwAaQBnAG4APQBsAGUAZgB0AD4APABzAHQAcgBvAG4AZwA+AA==") + array[i, 0, 0] + AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAAvAHMAdAByAG8AbgBnAD4APAAvAHQAZAA+ADwALwB0AHIAPgA="));
				stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAB0AHIAPgA8AHQAZAAgAGgAZQBpAGcAaAB0AD0AMgAwACAAYwBsAGEAcwBzAD0AZgBvAHIAdQBtAHIAbwB3ACAAYwBvAGwAcwBwAGEAbgA9ADIAIABhAGwAaQBnAG4APQBsAGUAZgB0AD4A"));
				// Starts at 1 because index 0 of this dimension holds the heading.
				for (int j = 1; j < array.GetLength(1); j++)
				{
					// Rights must be contiguous from j = 1: the first null label ends the section,
					// and any right after a gap is never shown.
					if (array[i, j, 0] == null)
					{
						break;
					}
					// The checkbox value is the section digit followed by the right digit. For
					// example, section 3 right 2 gives "32".
					stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("JgBuAGIAcwBwADsAJgBuAGIAcwBwADsAJgBuAGIAcwBwADsAJgBuAGIAcwBwADsAPABpAG4AcAB1AHQAIAB0AHkAcABlAD0AYwBoAGUAYwBrAGIAbwB4ACAAYwBsAGEAcwBzAD0AJwBjAGgAZQBjAGsAYgBvAHgAJwAgAG4AYQBtAGUAPQAiAGEAZABtAGkAbgBfAHAAbwB3AGUAcgAiACAAdgBhAGwAdQBlAD0AIgA=") + i.ToString() + j.ToString() + AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("IgA="));
					// Searches for the code with delimiters on both sides so it cannot match
					// inside another code. With powers ",01,32," the code "32" is found and its
					// box is ticked, while "13" is not.
					if (powers.IndexOf(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("LAA=") + i.ToString() + j.ToString() + AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("LAA=")) > -1)
					{
						stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("IABjAGgAZQBjAGsAZQBkAA=="));
					}
					// The visible text repeats the code before the label, so "32" is followed by
					// the [3,2,0] label.
					stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PgA=") + i.ToString() + j.ToString() + AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("LgA=") + array[i, j, 0]);
					// Appends an extra fragment after the fifth right of a section (j = 5).
					// Because j never exceeds 7, this happens at most once per section.
					if (j % 5 == 0)
					{
						stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PABiAHIAPgA8AGIAcgA+AA=="));
					}
				}
				// Closes the cell and row opened by the second Append of this section.
				stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAAvAHQAZAA+ADwALwB0AHIAPgA="));
			}
			// Closes the table opened before the loop, so the returned markup is always one
			// complete table.
			stringBuilder.Append(AAbiuYfBOcHiKWYxojiKmP5pGvEN.AGydN("PAAvAHQAYQBiAGwAZQA+AA=="));
			return stringBuilder.ToString();
		}
	}
}
