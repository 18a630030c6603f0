/*
 * Gives one shared component per type and creates a GameObject named after the type on first use.
 * The instance is kept in a static field, so it survives scene loads.
 */
using UnityEngine;

namespace Privador
{
	public class SingleTon<T> where T : Component, new()
	{
		static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return _instance;
			}
		}
	}
}
