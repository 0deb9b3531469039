/*
 * Tags its GameObject with one kind from ListObjectsAll, chosen through the public list field.
 */
using UnityEngine;

public class NameKillObjectsManager : MonoBehaviour {

	public enum ListObjectsAll {

		Yeti,
		Cop,
		Tuzema,
		Brako,
		Lodka,
		Kapkan,
		Bassein,
		Luzha,
		Bombs,
		Tornado,
		Boss_Krol,
		Boss_Bomzh,
		Boss_Black_Widow,
		Boss_Scorpion,
		Boss_Shark,
		Border,
		Border_ocean

	}

	public ListObjectsAll list;

}
