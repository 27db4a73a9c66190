/*
 * Declares the vehicle kinds a level can use and a set of brand names, numbered from zero.
 */
using UnityEngine;

public enum CarEnum{
	EXCAVATOR,
	DUMP_TRUCK,
	TRACTOR,
	GRASS_CUTTER,
	GROUND_LINER

};

public enum Brand
	{
		MASH,
			SolviTia,
			Zappy,
			Vair,
			Lornetec,
			Tortavik,
			ZalteNex,
			SelleNex,
			WeldaRo,
			VallaVo,
			BrasaLix

};
