/// <summary>
/// Store items: the 13 teams, then the coin packs, ad removal and dive packs. Enum.GetValues order is
/// the order of the store strip and the team picker; GHA (0) also means "no team".
/// </summary>
public enum SpacialPackID
{
	GHA,
	DRE,
	GAB,
	DAB,
	KRI,
	AUSTRALIA,
	BANGLADESH,
	ENGLAND,
	INDIA,
	NEWZEALAND,
	PAKISTAN,
	SOUTHAFRICA,
	SRILANKA,
	COIN2,
	COIN3,
	COIN4,
	COIN5,
	RemoveAds,
	DIVE2,
	DIVE3,
	DIVE5
}
