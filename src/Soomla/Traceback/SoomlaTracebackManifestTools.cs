/*
 * Declares an empty, public SoomlaTracebackManifestTools class with no members.
 */
using UnityEngine;

namespace Soomla.Traceback {
	public class SoomlaTracebackManifestTools {	}
}
