/*
 * Lists the selectable languages, with Unchecked first so that it is the enum's default zero
 * value.
 */
using UnityEngine;

namespace U05NameSpace{
	public enum Language{
		Unchecked,
		English,
		Chinese
	}
};
