/*
 * Static Action fields forming a global event hub: InputPooling raises the key events and Player
 * subscribes to them.
 */
using UnityEngine;
using System;

public static class MailMan
{
    public static Action TestEvent;

    public static Action ZKeyDownEvent;
    public static Action XKeyDownEvent;
    public static Action CKeyDownEvent;
    public static Action VKeyDownEvent;

    public static Action TakeDamagePlayerEvent;
    public static Action HealPlayerEvent;
}
