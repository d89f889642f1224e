/*
 * Declares one parameterless Shoot method that implementing types must provide.
 */
using UnityEngine;

public interface I_Shoot
{
	void Shoot();
}
