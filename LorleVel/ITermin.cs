/*
 * Contract for an appointment with a nullable date and three nullable short time values.
 */
using System;

namespace LorleVel
{
	public interface ITermin
	{
		DateTime? Datum { get; set; }
		short? Vonzeit { get; set; }
		short? Biszeit { get; set; }
		short? Zeit { get; set; }
	}
}
