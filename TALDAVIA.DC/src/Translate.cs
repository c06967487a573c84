/*
 * Looks up display text in a table of DataRows keyed by the trimmed source text, and picks the
 * column for the requested language. A missing translation falls back to English and then to the
 * source text itself. An unknown key is returned unchanged and recorded once as a template entry
 * in Translations.log in the application's startup folder. The TL overloads wrap this lookup and
 * can fill format placeholders afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace TALDAVIA.DC
{
	public static class Translate
	{
		public static String TranslateText(Hashtable htTranslate, String Text, String ToLanguage)
		{
			if (htTranslate == null || Text == null)
			{
				return Text;
			}

			// Only spaces are trimmed, so a key with surrounding tabs or newlines is looked up as
			// is.
			Text = Text.Trim(' ');

			if (Text == "")
			{
				return "";
			}

			String result = Text;

			if (htTranslate.ContainsKey(Text))
			{
				System.Data.DataRow dr = (DataRow)htTranslate[Text];

				// The result is cleared first so that a missing language column falls through to
				// the EN column, which the row's table must contain.
				result = "";
				if (dr.Table.Columns.Contains(ToLanguage))
				{
					result = dr[ToLanguage].ToString();
				}

				if (result == "")
				{
					result = dr["EN"].ToString();
				}
				if (result == "")
				{
					result = Text;
				}
			}
			else
			{
				// Key is nog niet bekend ==> aan deze lijst toevoegen
				Boolean bWriteTemplate = true;
				if (bWriteTemplate)
				{
					String sPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Translations.log");
					String sContents = "";
					if (File.Exists(sPath))
					{
						StreamReader rdr = new StreamReader(sPath);
						sContents = rdr.ReadToEnd();
						rdr.Close();
					}
					// The ampersand is escaped first so the entities added by the following
					// replacements are not escaped a second time.
					Text = Text.Replace("&", "&amp;");
					Text = Text.Replace("ë", "&#xEB;");
					Text = Text.Replace("<", "&#x3C;");
					Text = Text.Replace(">", "&#x3E;");
					Text = Text.Replace("é", "&#xE9;");
					Text = Text.Replace("ï", "&#xEF;");
					// The check uses the escaped key, so a key that is already logged is not
					// appended again.
					if (sContents.IndexOf("<KEY>" + Text + "</KEY>") == -1)
					{
						StreamWriter wtr;
						if (File.Exists(sPath))
						{
							wtr = File.AppendText(sPath);
						}
						else
						{
							wtr = File.CreateText(sPath);
						}
						wtr.WriteLine("<Translation>");
						wtr.WriteLine("  <KEY>" + Text + "</KEY>");
						wtr.WriteLine("  <NL>Niet Vertaald</NL>");
						wtr.WriteLine("  <EN>" + Text + "</EN>");
						wtr.WriteLine("  <IsVerified>false</IsVerified>");
						wtr.WriteLine("</Translation>");
						wtr.Close();
					}
				}
			}
			return result;
		}

		public static String TL(Hashtable htTranslate, String Text, String lang, String[] Parameters)
		{
			Text = TL(htTranslate, Text, lang);
			if (Parameters != null)
			{
				// Formatting runs on the translated text, so a translation must keep the same
				// numbered placeholders as its source.
				Text = String.Format(Text, Parameters);
			}
			return Text;
		}

		public static String TL(Hashtable htTranslate, String Text, String lang)
		{
			return Translate.TranslateText(htTranslate, Text, lang);
		}
	}
}
