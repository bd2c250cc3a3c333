/*
 * Moves this object to an edge or the centre of an orthographic camera's view by applying a list
 * of rules in order. It runs at Start, from the context menu, and every frame when applyConstantly
 * is set. Later rules overwrite the axes that earlier rules set, and Center overwrites every axis.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllignHelper : MonoBehaviour
{
    public Camera cam;
    public List<Rule> rules;
    public bool applyConstantly;
    void Start()
    {
        this.ApplyRules();
    }
    [ContextMenu("Apply")]
    public void ApplyRules()
    {
        if (!cam)
        {
            // Falls back to the main camera when none is assigned; Update relies on ApplyRules
            // having already done this at Start.
            cam = Camera.main;
        }
        foreach (var rule in rules)
        {
            ApplyRule(rule);
        }
    }
    void Update()
    {
        if (applyConstantly)
        {
            foreach (var rule in rules)
            {
                ApplyRule(rule);
            }
        }
    }
    void ApplyRule(Rule rule)
    {
        switch (rule.allign)
        {
            case Allign.Center:
                transform.position = cam.transform.position;
                break;
            case Allign.Top:
                transform.position = new Vector3(transform.position.x, cam.transform.position.y + cam.orthographicSize - rule.shift, transform.position.z);
                break;
            case Allign.Bottom:
                transform.position = new Vector3(transform.position.x, cam.transform.position.y - cam.orthographicSize + rule.shift, transform.position.z);
                break;
            case Allign.Left:
                // Half the view width is orthographicSize times aspect; e.g. size 5, aspect 0.5
                // and camera x 0 give a left edge of -2.5, and shift then moves inward.
                transform.position = new Vector3(cam.transform.position.x - cam.orthographicSize * cam.aspect + rule.shift, transform.position.y, transform.position.z);
                break;
            case Allign.Right:
                transform.position = new Vector3(cam.transform.position.x + cam.orthographicSize * cam.aspect - rule.shift, transform.position.y, transform.position.z);
                break;
        }
    }
}
public enum Allign
{
    Center, Top, Bottom, Left, Right
}
[System.Serializable]
public class Rule
{
    public Allign allign;
    public float shift;
}
