// Stand-in for the Countries Flags asset (CountriesFlags): own small replacement holding the country list,
// with a blank placeholder sprite named after each country instead of its flag picture.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Returns a sprite for a country given as an enum value or as its exact member name. Case must
/// match, and a number or padded text is refused by the round-trip check. Each country's blank
/// 64x42 sprite is made on first request and kept in a static dictionary, so later calls return the
/// same sprite.
/// </summary>
public static class CountriesFlags
{
    public enum CountriesNames
    {
        Afghanistan, AlandIslands, Albania, Algeria, AmericanSamoa, Andorra,
        Angola, Anguilla, Antarctica, AntiguaAndBarbuda, Argentina, Armenia,
        Aruba, Australia, Austria, Azerbaijan, Bahamas, Bahrain,
        Bangladesh, Barbados, Belarus, Belgium, Belize, Benin,
        Bermuda, Bhutan, Bolivia, Bonaire, BosniaAndHerzegovina, Botswana,
        BouvetIsland, Brazil, BritishIndianOceanTerritory, BruneiDarussalam, Bulgaria, BurkinaFaso,
        Burundi, CaboVerde, Cambodia, Cameroon, Canada, CaymanIslands,
        CentralAfricanRepublic, Chad, Chile, China, ChristmasIsland, CocosIslands,
        Colombia, Comoros, Congo, CongoDemocraticRepublic, CookIslands, CostaRica,
        CotedIvoire, Croatia, Cuba, Curacao, Cyprus, Czechia,
        Denmark, Djibouti, Dominica, DominicanRepublic, Ecuador, Egypt,
        ElSalvador, EquatorialGuinea, Eritrea, Estonia, Eswatini, Ethiopia,
        FalklandIslands, FaroeIslands, Fiji, Finland, France, FrenchGuiana,
        FrenchPolynesia, FrenchSouthernTerritories, Gabon, Gambia, Georgia, Germany,
        Ghana, Gibraltar, Greece, Greenland, Grenada, Guadeloupe,
        Guam, Guatemala, Guernsey, Guinea, GuineaBissau, Guyana,
        Haiti, HeardIslandAndMcDonaldIslands, HolySee, Honduras, HongKong, Hungary,
        Iceland, India, Indonesia, Iran, Iraq, Ireland,
        IsleOfMan, Israel, Italy, Jamaica, Japan, Jersey,
        Jordan, Kazakhstan, Kenya, Kiribati, KoreaNorth, KoreaSouth,
        Kosovo, Kuwait, Kyrgyzstan, Laos, Latvia, Lebanon,
        Lesotho, Liberia, Libya, Liechtenstein, Lithuania, Luxembourg,
        Macao, Madagascar, Malawi, Malaysia, Maldives, Mali,
        Malta, MarshallIslands, Martinique, Mauritania, Mauritius, Mayotte,
        Mexico, Micronesia, Moldova, Monaco, Mongolia, Montenegro,
        Montserrat, Morocco, Mozambique, Myanmar, Namibia, Nauru,
        Nepal, Netherlands, NewCaledonia, NewZealand, Nicaragua, Niger,
        Nigeria, Niue, NorfolkIsland, NorthMacedonia, NorthernMarianaIslands, Norway,
        Oman, Pakistan, Palau, Palestine, Panama, PapuaNewGuinea,
        Paraguay, Peru, Philippines, Pitcairn, Poland, Portugal,
        PuertoRico, Qatar, Reunion, Romania, RussianFederation, Rwanda,
        SaintBarthelemy, SaintHelena, SaintKittsAndNevis, SaintLucia, SaintMartin, SaintPierreAndMiquelon,
        SaintVincentAndTheGrenadines, Samoa, SanMarino, SaoTomeAndPrincipe, SaudiArabia, Senegal,
        Serbia, Seychelles, SierraLeone, Singapore, SintMaarten, Slovakia,
        Slovenia, SolomonIslands, Somalia, SouthAfrica, SouthGeorgia, SouthSudan,
        Spain, SriLanka, Sudan, Suriname, SvalbardAndJanMayen, Sweden,
        Switzerland, SyrianArabRepublic, Taiwan, Tajikistan, Tanzania, Thailand,
        TimorLeste, Togo, Tokelau, Tonga, TrinidadAndTobago, Tunisia,
        Turkey, Turkmenistan, TurksAndCaicosIslands, Tuvalu, Uganda, Ukraine,
        UnitedArabEmirates, UnitedKingdom, UnitedStates, UnitedStatesMinorOutlyingIslands, Uruguay, Uzbekistan,
        Vanuatu, Venezuela, VietNam, VirginIslandsBritish, VirginIslandsUS, WallisAndFutuna,
        WesternSahara, Yemen, Zambia, Zimbabwe
    }

    static readonly Dictionary<CountriesNames, Sprite> flags = new Dictionary<CountriesNames, Sprite>();

    /// <summary>The flag of the named country, or null for a name not in the list.</summary>
    public static Sprite LoadFlag(string countryName)
    {
        CountriesNames country;
        if (!Enum.TryParse(countryName, out country) || country.ToString() != countryName)
        {
            return null;
        }
        return LoadFlag(country);
    }

    /// <summary>The flag of the country, or null for a value outside the list.</summary>
    public static Sprite LoadFlag(CountriesNames country)
    {
        if (!Enum.IsDefined(typeof(CountriesNames), country))
        {
            return null;
        }
        Sprite flag;
        if (!flags.TryGetValue(country, out flag))
        {
            Texture2D texture = new Texture2D(64, 42);
            flag = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            flag.name = country.ToString();
            flags[country] = flag;
        }
        return flag;
    }
}
