// Stand-in for the Daikon Forge GUI library, called members only: the df* types that the game's
// Daikon Forge interface files name (IDFTouchInputSource, Event_Handler_Types, IDFMultiRender).
// Nothing implements those interfaces in the game, so these are the type names and no behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public class dfEventCategoryAttribute : Attribute
{
	public string Category { get; private set; }
	public dfEventCategoryAttribute(string category) { Category = category; }
}

public abstract class dfControl : MonoBehaviour { }

public class dfTouchInfo { }

public class dfControlEventArgs { }
public class dfTouchEventArgs : dfControlEventArgs { }
public class dfDragEventArgs : dfControlEventArgs { }
public class dfFocusEventArgs : dfControlEventArgs { }

public class dfRenderData { }

public class dfList<T> : List<T> { }
