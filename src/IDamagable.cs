/*
 * Contract for anything that takes damage from an AttackInfo, reports when it is destroyed, and
 * exposes destruction and reflected-damage events.
 */
using UnityEngine;
using System;

public interface IDamagable {

	IDamagable GetDamagableInterface();
	
	Transform GetTransform();
	void SetInChain(bool isInChain);
	bool TakeDamage(AttackInfo attackInfo);
	void RegisterToDamagableDestructedEvent(Action<IDamagable> function, bool isRegister);
	void RegisterToDamageReflectedEvent(Action<AttackInfo> function, bool isRegister);
	bool IsDestructed();

}
