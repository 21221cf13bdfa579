using UnityEngine;

namespace Telretor.Application.Screens
{
	/// <summary>
	/// Keep NONE as zero (also is default value of enumeration)
	/// </summary>
	public enum RowItemType
	{
		/// <summary>
		/// A RowItemType field that was never assigned reads as NONE.
		/// </summary>
		NONE = 0,
		SEPARATOR = 1,
	}
}
