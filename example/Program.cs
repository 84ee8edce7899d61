/*
 * Runs a console demonstration of the library. It loads example.xml through the static Ini loader
 * and prints values read from its meter object. It then builds that object's formatter with
 * LoadObject and round-trips a 4700 V reading through it. Last, it prints a few BitVector results.
 * It returns 1 when the configuration fails to load and 0 otherwise.
 */
using System;
using System.IO;
using DortaTor.Common;
using RALDAREN.App;
using RALDAREN.Math;

namespace Example
{
	/// <summary>
	/// Loads example.xml, formats a reading with the provider it names, and shows a few BitVector results.
	/// </summary>
	public static class Program
	{
		public static int Main ()
		{
			// The configuration's lib paths are relative to this program's folder.
			Directory.SetCurrentDirectory (AppDomain.CurrentDomain.BaseDirectory);

			// Ini.Config is only meaningful after a successful Load, and a second Load in the same
			// process returns false.
			if ( !Ini.Load ("example.xml") )
			{
				Console.Error.WriteLine ("example.xml did not load");
				return 1;
			}

			IniConfig config = Ini.Config;
			IniObject meter = config.ConfigObject ("meter");
			IniObjectList probes = meter.ConfigObjectList ("probes");

			Console.WriteLine ("configuration: {0} (version {1})", config.Description, config.ProgramVersion);
			Console.WriteLine ("object: {0}, lib {1}, class {2}", meter.Name, meter.Library, meter.Class);
			Console.WriteLine ("feature: autorange enabled = {0}, hold enabled = {1}", meter.ConfigFeature ("autorange").Enabled, meter.ConfigFeature ("hold").Enabled);
			Console.WriteLine ("reference: {0} with {1} objects, the last {2}", probes.Name, probes.Objects.Count, probes.ConfigObject ("x10").Name);

			// The cast requires the meter entry's lib and class to name SI.PrefixFormatProvider;
			// any other class throws InvalidCastException here.
			SI.PrefixFormatProvider provider = (SI.PrefixFormatProvider)meter.LoadObject ();
			provider.Units = SI.Units.V_volt;
			// The S* format picks the prefix from the magnitude, so 4700 prints as 4.7 kV.
			string text = String.Format (provider, "{0:0.0S*}", 4700.0);
			Console.WriteLine ("LoadObject: {0}", provider.GetType ().FullName);
			Console.WriteLine ("format 4700 V: {0}, parsed back: {1}", text, provider.Unformat (text));

			// Binary parsing gives a four-bit vector. Printed as hex it is B; reversed it is 1101,
			// complemented 0100, and concatenated with itself 10111011.
			BitVector bits = BitVector.Parse ("1011", 2);
			Console.WriteLine ("BitVector 1011: hex {0}, reversed {1}, complement {2}, doubled {3}",
				bits, bits.Reverse ().ToString (2), (~bits).ToString (2), (bits + bits).ToString (2));
			return 0;
		}
	}
}
