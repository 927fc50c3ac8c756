using UnityEngine;

/// <summary>
/// The ControlCallbackHandler is the generic function signature used by
/// GUIControl events to send messages to other components in the application.
/// </summary>
[dfEventCategory("General")]
public delegate void ControlCallbackHandler( dfControl control );

/// <summary>
/// The ControlMultiTouchEventHandler is the function signature used by the
/// OnTouch and OnTouchMove events
/// </summary>
[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler( dfControl control, dfTouchEventArgs touchData);

/// <summary>
/// The DragEventHandler is the function signature used for the events fired
/// as part of the "Drag and Drop" functionality built in to Daikon Forge
/// </summary>
[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler( dfControl control, dfDragEventArgs dragEvent );

/// <summary>
/// The ChildControlEventHandler is the function signature used for events that
/// relate to a container/child relationship between controls, such as OnAddControl
/// and OnRemoveControl
/// </summary>
[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler( dfControl container, dfControl child );

/// <summary>
/// Signature for focus events. args carries the focus details for the control that raised the
/// event. The dfEventCategory attribute puts it under Focus, in the same way the other handlers in
/// this file are grouped by category.
/// </summary>
[dfEventCategory("Focus")]
public delegate void FocusEventHandler( dfControl control, dfFocusEventArgs args );
/// <summary>
/// A control host is any object that can host dynamic data bound controls
/// like ListBox and DataRepeater.
/// </summary>
public interface IDFControlHost
{

    /// <summary>
    /// Creates a new dfControl instance of the specified type and adds it to the control host
    /// </summary>
    T AddControl<T>() where T : dfControl;

    /// <summary>
    /// Creates a new dfControl instance of the specified type and adds it to the control host
    /// </summary>
    dfControl AddControl( System.Type ControlType );

    /// <summary>
    /// Adds an existing control instance to the host
    /// </summary>
    void AddControl(dfControl child);

	/// <summary>
    /// Instantiates a prefab and adds the root level control to the control host
	/// </summary>
	dfControl AddPrefab(GameObject prefab);
		
}
