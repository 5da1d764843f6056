/*
 * Parses dates to ticks and tests text for numbers, both in the culture b4p.cul; IsNumber answers
 * "true" or "false" as text.
 */
using System;
using System.Globalization;

namespace Dbasic
{
	public class Other
	{
		public Other(b4p b)
		{
		}
		public long DateTimeParse(string text,string format)
		{
			return DateTime.ParseExact(text,format,b4p.cul).Ticks;
		}
		public string IsNumber(string text)
		{
			double number;
			return double.TryParse(text,NumberStyles.Float,b4p.cul,out number)?"true":"false";
		}
	}
}
