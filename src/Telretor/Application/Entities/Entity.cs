using UnityEngine;

namespace Telretor.Application.Entities
{

/// <summary>
/// Gives every entity a Controller reference, controller, through which the shown code reaches the scheme,
/// skins and parent node.
/// </summary>
public class Entity : Node
{
	[Header("Entity references")]
	
	public Controller controller;
}

}
