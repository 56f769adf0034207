/*
 * Turns finger touches and the two mouse buttons into persistent Touch objects that other scripts
 * read and tag with a usage. Each LateUpdate, UpdateMouse advances the mouse button phases.
 * UpdateTouches then rebuilds the list from Input.touches, reusing each finger's Touch so usage
 * tags survive between frames, and drops fingers no longer reported. Active mouse buttons are
 * added only when no finger is down, and touches over an enemy are marked as target selection.
 * Consumers such as the camera claim touches through SetTouchUsage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InputManager : Script
{
    private const int MouseButtonCount = 2;

    private Touch[] mouse = new Touch[MouseButtonCount];
    private List<Touch> touches = new List<Touch>();

    /// <summary>
    /// Persists across frames, keyed by finger id, so a finger's Touch and its usage carry over.
    /// </summary>
    private Dictionary<int, Touch> touchMap = new Dictionary<int, Touch>();

    internal List<Touch> Touches
    {
        get { return touches; }
    }

    private void LateUpdate()
    {
        UpdateTouches();
    }

    internal void UpdateTouches()
    {
        UpdateMouse();

        touches.Clear();

        // Clearing used lets the removal pass below find fingers not reported this frame.
        foreach (var kvp in touchMap)
        {
            kvp.Value.used = false;
        }

        foreach (var t in Input.touches)
        {
            if (!touchMap.ContainsKey(t.fingerId))
            {
                touchMap.Add(t.fingerId, new Touch(t.fingerId)
                {
                    type = TouchType.Finger,
                    usage = The.ui.IsOnGuiElement(t.position) ? TouchUsage.GUI : TouchUsage.Free,
                    started = Time.time,
                });
            }
            var touch = touchMap[t.fingerId];
            // A touch that ended, or jumped more than 10% of screen height since last frame (108
            // px on a 1080 px screen), is treated as fresh and its claim is released.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled || Vector2.Distance(touch.position, t.position) / Screen.height > 0.1f)
            {
                touch.usage = TouchUsage.Free;
            }

            touch.position = t.position;
            touch.deltaPosition = t.deltaPosition;
            touch.phase = t.phase;
            touch.used = true;

            // New or unclaimed touches that land on a GUI element are handed to the GUI.
            if (touch.phase == TouchPhase.Began || touch.usage == TouchUsage.Free)
            {
                if (The.ui.IsOnGuiElement(t.position))
                {
                    touch.usage = TouchUsage.GUI;
                }
            }

            touches.Add(touch);
        }

        var unusedTouches = new List<int>();
        foreach (var kvp in touchMap)
        {
            if (!kvp.Value.used)
            {
                unusedTouches.Add(kvp.Key);
            }
        }
        foreach (var fingerId in unusedTouches)
        {
            touchMap.Remove(fingerId);
        }

        foreach (var m in mouse)
        {
            // Mouse buttons join the list only when no finger is down and the button is not idle.
            if (Input.touchCount == 0 && m != null && m.phase != TouchPhase.Canceled)
            {
                touches.Add(m);
            }
        }

        // Projects each touch into the world, shifts it 5 units down and casts along +z. A hit on
        // an enemy of the local player sets the hero's manual target and overrides the touch's
        // usage.
        touches.ForEach(touch =>
            {
                Vector3 mousePosition = The.camera.ScreenToWorldPoint(touch.position);
                mousePosition.y -= 5;
                RaycastHit hit;
                var ray = new Ray(mousePosition, Vector3.forward);
                
                if (Physics.Raycast(ray, out hit))
                {
                    Attackable monster = hit.transform.GetComponent<Attackable>();
                    if (monster != null && The.Players.Local.Hero != null && The.Cells.GetEnemies(The.Players.Local).ToList().Contains(monster))
                    {
                        The.Players.Local.Hero.ManualTarget = monster;
                        SetTouchUsage(touch, TouchUsage.TargetSelect);
                    }
                }
            });
    }

    private void UpdateMouse()
    {
        Vector2 currentPosition = Input.mousePosition;
        for (int i = 0; i < mouse.Length; i++)
        {
            if (mouse[i] == null)
            {
                // Mouse ids -1 and -2 cannot clash with finger ids; index 0 is the left button and
                // index 1 the right.
                mouse[i] = new Touch(-1 - i)
                {
                    position = Input.mousePosition,
                    type = (i == 0) ? TouchType.MouseLeft : TouchType.MouseRight,
                    phase = TouchPhase.Canceled,
                };
            }

            var m = mouse[i];
            // Ended lasts a single frame and then becomes Canceled, which marks the button as
            // idle.
            if (m.phase == TouchPhase.Ended)
            {
                m.phase = TouchPhase.Canceled;
            }

            if (Input.GetMouseButton(i))
            {
                if (Input.GetMouseButtonDown(i))
                {
                    m.phase = TouchPhase.Began;
                    // A press on a GUI element, or while an immediate-mode control is active, is
                    // claimed by the GUI.
                    m.usage = ((GUIUtility.hotControl == 0) && !The.ui.IsOnGuiElement(currentPosition)) ? TouchUsage.Free : TouchUsage.GUI;
                }
                else if (m.position == currentPosition)
                {
                    m.phase = TouchPhase.Stationary;
                }
                else
                {
                    m.phase = TouchPhase.Moved;
                }
            }
            else if (m.phase != TouchPhase.Canceled && m.phase != TouchPhase.Ended && Input.GetMouseButtonUp(i))
            {
                m.phase = TouchPhase.Ended;
            }
            // Delta is taken before storing the new position; an unchanged position while held
            // gives Stationary.
            m.deltaPosition = currentPosition - m.position;
            m.position = currentPosition;
        }

        for (var i = 0; i < Input.touchCount; ++i)
        {
            // A finger that just began casts a ray and sends OnMouseDown to the object it hits.
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                RaycastHit hit;
                Ray ray = The.camera.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
    }

    internal static void SetTouchUsage(Touch touch, TouchUsage touchUsage)
    {
        touch.usage = touchUsage;
    }

    /// <summary>
    /// Claims only the touches no one has claimed yet.
    /// </summary>
    public void SetCurrentTouchUsage(TouchUsage touchUsage)
    {
        foreach (var touch in Touches)
        {
            if (touch.usage == TouchUsage.Free)
            {
                touch.usage = touchUsage;
            }
        }
    }

	/// <summary>
	/// Mutable per-finger or per-button state, rewritten every frame; used is bookkeeping for
	/// removing fingers no longer reported.
	/// </summary>
	public class Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	    public int fingerId;
        public TouchPhase phase;
        public TouchType type;
        public TouchUsage usage;
        public bool used;
		public float started;

		public Touch(int fingerId)
		{
			this.fingerId = fingerId;
		}

	    public override string ToString()
	    {
            return string.Format("Used: {0}, DeltaPosition: {1}, FingerId: {2}, Phase: {3}, Position: {4}, Type: {5}, Usage: {6}", used, deltaPosition, fingerId, phase, position, type, usage);
	    }
	}
}
