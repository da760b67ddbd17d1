/*
 * Serializable holder for one Signals value, letting Unity serialize it as a field.
 */
using UnityEngine;
using System;

[Serializable]
public class SignalType
{
	public Signals eSignalType;
}
