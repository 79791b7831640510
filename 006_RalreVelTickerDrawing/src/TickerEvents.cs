/*
 * Declares the delegate types for drawing-object events; one takes a sender and a BaseObject, most
 * take only the affected BaseObject, and two take nothing.
 */
using System;
using System.Windows.Forms;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
    #region "Event Declarations"
    //---------------
    //Event Declarations
    //-------
    public delegate void ObjectEventHandler(object sender, BaseObject Object);
    //-
    public delegate void ObjectClickedEventHandler(BaseObject clickedObject);
    public delegate void ObjectImageDoubleClickEventHandler(BaseObject baseObject);
    //-
    public delegate void ObjectCreatedEventHandler(BaseObject createdObject);
    //-
    public delegate void ShowObjectToolTipRequestedEventHandler(BaseObject hoveredObject);
    /// <summary>
    /// Takes no arguments, so a handler cannot tell which object's tooltip is being hidden.
    /// </summary>
    public delegate void HideObjectToolTipRequestedEventHandler();
    //-
    public delegate void ApplyDefaultCursorRequestedEventHandler();
    //-
    public delegate void ObjectPropertiesUpdatedEventHandler(BaseObject updatedObject);
    #endregion

}//End of namespace
