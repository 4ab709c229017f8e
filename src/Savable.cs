using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved values are kept by object name, so they outlive the scene and a rebuilt scene restores them.
/// </summary>
public class Savable : MonoBehaviour {
	private static Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();

	private Dictionary<string, object> values {
		get {
			Dictionary<string, object> v;
			if (!saved.TryGetValue(name, out v)) {
				v = new Dictionary<string, object>();
				saved[name] = v;
			}
			return v;
		}
	}

	public void Set(string key, object value) {
		values[key] = value;
	}

	/// <summary>
	/// Gives the type's default when nothing is saved under the key.
	/// </summary>
	public T Get<T>(string key) {
		object value;
		return values.TryGetValue(key, out value) ? (T)value : default(T);
	}

	public bool Has(string key) {
		return values.ContainsKey(key);
	}
}
