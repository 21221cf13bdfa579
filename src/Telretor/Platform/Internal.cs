/*
 * Declares an empty Internal class with no members.
 */
using UnityEngine;

namespace Telretor.Platform{
    public class Internal{

    }
}
