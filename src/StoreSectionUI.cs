/*
 * Tags a store section object with its StoreSections type, which StoreUIController uses as its
 * lookup key.
 */
using UnityEngine;

public class StoreSectionUI : MonoBehaviour {

    public StoreSections sectionType;

}
