/*
 * Holds the game's purchasable and grantable entries: in-app items, prizes, vehicles, parts,
 * setups, customizations, currency bundles, kits and stat bundles. Each kind has its own list, and
 * each lookup returns the first entry whose id matches, or null. Every entry derives from
 * CatalogItem, which carries a class, id, display name, description and an optional price.
 * CatalogBundle adds granted currencies, CatalogIAPItem adds store pricing on top of a bundle, and
 * CatalogPart adds a part kind and vehicle type. CatalogStatBundle and CatalogVehicle turn their
 * string id into an enum value on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class Catalog
{
    public List<CatalogIAPItem> iapItems = new List<CatalogIAPItem>();
    public List<CatalogBundle> prizes = new List<CatalogBundle>();
    public List<CatalogVehicle> vehicles = new List<CatalogVehicle>();
    public List<CatalogPart> parts = new List<CatalogPart>();
    public List<CatalogItem> setups = new List<CatalogItem>();
    public List<CatalogItem> customizations = new List<CatalogItem>();
    public List<CatalogBundle> currencyBundles = new List<CatalogBundle>();
    public List<CatalogItem> kits = new List<CatalogItem>();
    public List<CatalogStatBundle> statBundles = new List<CatalogStatBundle>();

    /// <summary>
    /// Only iapItems and prizes are checked, so a catalog that holds vehicles or parts but no IAP
    /// items or prizes still reports empty.
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            return (iapItems.Count == 0) && (prizes.Count == 0);
        }
    }

    /// <summary>
    /// Replaces the stored entry that has the same id in place, keeping its position in the list.
    /// An entry with that id must already exist: otherwise FirstOrDefault yields null, IndexOf
    /// returns -1 and the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public void SetIAPItem(CatalogIAPItem catalogIAPItem)
    {
        iapItems[iapItems.IndexOf(iapItems.FirstOrDefault((iapItem) => { return iapItem.id == catalogIAPItem.id; }))] = catalogIAPItem;
    }

    /// <summary>
    /// Like the other lookups in this class, this compares ids with ordinal string equality and
    /// returns the first match, or null when nothing matches.
    /// </summary>
    public CatalogBundle GetPrizeByID(string id)
    {
        return prizes.FirstOrDefault((prize) => { return prize.id == id; });
    }

    /// <summary>
    /// Returns a CatalogIAPItem, typed here as its CatalogItem base.
    /// </summary>
    public CatalogItem GetIAPItemByID(string id)
    {
        return iapItems.FirstOrDefault((iapItem) => { return iapItem.id == id; });
    }

    public CatalogVehicle GetVehicleByID(string id)
    {
        return vehicles.FirstOrDefault((vehicle) => { return vehicle.id == id; });
    }

    /// <summary>
    /// Builds a new list on each call, so callers can remove from the result without changing
    /// parts.
    /// </summary>
    public List<CatalogPart> GetPartsByPartType(PartID partID)
    {
        return parts.Where((part) => { return part.partID == partID; }).ToList();
    }

    /// <summary>
    /// Starts from every part of the requested kind, then removes the parts built for the opposite
    /// vehicle type. Parts tagged with any other vehicle type stay in either case, and a
    /// vehicleType other than Racing or OffRoad leaves the list unfiltered. Example: tires tagged
    /// Racing, OffRoad and a third type, asked for Racing, return the Racing and third-type tires.
    /// </summary>
    public List<CatalogPart> GetPartsByPartTypeAndVehicleType(PartID partID, VehicleType vehicleType)
    {
        List<CatalogPart> parts = GetPartsByPartType(partID);
        switch (vehicleType)
        {
            case VehicleType.Racing:
                // ToList takes a snapshot of the matches first, because removing from parts while
                // Where is still enumerating it would throw InvalidOperationException.
                parts.Where((part) => { return part.vehicleType == VehicleType.OffRoad; }).ToList().ForEach((part) => { parts.Remove(part); });
                break;

            case VehicleType.OffRoad:
                parts.Where((part) => { return part.vehicleType == VehicleType.Racing; }).ToList().ForEach((part) => { parts.Remove(part); });
                break;
        }
        return parts;
    }

    public CatalogPart GetTireByID(string id)
    {
        return GetPartsByPartType(PartID.Tire).ToList().FirstOrDefault((tire) => { return tire.id == id; });
    }

    /// <summary>
    /// Setups are keyed by stat id, so the stat id is compared against each setup's id.
    /// </summary>
    public CatalogItem GetCatalogSetupByStatID(string statID)
    {
        return setups.FirstOrDefault((setup) => { return setup.id == statID; });
    }

    public CatalogItem GetCatalogCustomizationByID(string customizationID)
    {
        return customizations.FirstOrDefault((customization) => { return customization.id == customizationID; });
    }

    public CatalogBundle GetCatalogCurrencyBundleByID(string currencyBundleID)
    {
        return currencyBundles.FirstOrDefault((currencyBundle) => { return currencyBundle.id == currencyBundleID; });
    }

    public CatalogItem GetCatalogKitByID(string kitID)
    {
        return kits.FirstOrDefault((kit) => { return kit.id == kitID; });
    }

    public CatalogStatBundle GetCatalogStatBundleByID(string statBundleID)
    {
        return statBundles.FirstOrDefault((bundle) => { return bundle.id == statBundleID; });
    }
}

/// <summary>
/// A catalog entry that grants one or more currencies.
/// </summary>
[Serializable]
public class CatalogBundle : CatalogItem
{
    public List<Currency> bundledCurrencies;

    public CatalogBundle(ItemClass itemClass, string id, string displayName, string description, List<Currency> bundledCurrencies) : base(itemClass, id, displayName, description)
    {
        this.bundledCurrencies = bundledCurrencies;
    }

    /// <summary>
    /// Returns the first bundled currency, or null when the list is empty.
    /// </summary>
    public Currency BundledCurrency
    {
        get
        {
            return bundledCurrencies.FirstOrDefault();
        }
    }
}

[Serializable]
public class CatalogIAPItem : CatalogBundle
{
    public Currency storePrice;
    public string localizedPriceString;
    public bool noAds;

    /// <summary>
    /// The store price starts at zero in RM and the localized price text starts empty, until they
    /// are assigned later.
    /// </summary>
    public CatalogIAPItem(ItemClass itemClass, string id, string displayName, string description, List<Currency> bundledCurrencies) : base(itemClass, id, displayName, description, bundledCurrencies)
    {
        storePrice = new Currency(CurrencyCode.RM, 0);
        localizedPriceString = string.Empty;
    }
}

[Serializable]
public class CatalogItem
{
    public ItemClass itemClass;
    public string id;
    public string displayName;
    public string description;
    public Currency price;

    /// <summary>
    /// This overload leaves price null; only the five-argument overload sets it.
    /// </summary>
    public CatalogItem(ItemClass itemClass, string id, string displayName, string description)
    {
        this.itemClass = itemClass;
        this.displayName = displayName;
        this.id = id;
        this.description = description;
    }

    public CatalogItem(ItemClass itemClass, string id, string displayName, string description, Currency price) : this(itemClass, id, displayName, description)
    {
        this.price = price;
    }
}

/// <summary>
/// A vehicle part, tagged with its part kind and the vehicle type it fits, which
/// GetPartsByPartTypeAndVehicleType filters on.
/// </summary>
[Serializable]
public class CatalogPart : CatalogItem
{
    public PartID partID;
    public VehicleType vehicleType;

    public CatalogPart(ItemClass itemClass, string id, string displayName, string description, PartID partID, VehicleType vehicleType) : base(itemClass, id, displayName, description)
    {
        this.partID = partID;
        this.vehicleType = vehicleType;
    }
}

public class CatalogStatBundle : CatalogItem
{
    public Stat bundledStat;

    public CatalogStatBundle(ItemClass itemClass, string id, string displayName, string description, Stat bundledStat) : base(itemClass, id, displayName, description)
    {
        this.bundledStat = bundledStat;
    }

    /// <summary>
    /// The id is parsed on every read and must exactly match a StatBundleID member name, case
    /// included; any other id throws ArgumentException.
    /// </summary>
    public StatBundleID ID
    {
        get { return (StatBundleID)Enum.Parse(typeof(StatBundleID), id); }
    }
}

[Serializable]
public class CatalogVehicle : CatalogItem
{
    public VehicleType type;
    public LicenseID licenseID;
    public VehicleData data;

    public CatalogVehicle(ItemClass itemClass, string id, string displayName, string description, VehicleType type, LicenseID licenseID, VehicleData data) : base(itemClass, id, displayName, description)
    {
        this.type = type;
        this.licenseID = licenseID;
        this.data = data;
    }

    /// <summary>
    /// Parsed on every read, the same way as CatalogStatBundle.ID; an id that is not a VehicleID
    /// member name throws ArgumentException.
    /// </summary>
    public VehicleID ID
    {
        get { return (VehicleID)Enum.Parse(typeof(VehicleID), id); }
    }
}

/// <summary>
/// Pairs one vehicle's customizations with its stats.
/// </summary>
[Serializable]
public class CatalogVehicleData
{
    public VehicleCustomizations customizations;
    public VehicleStats stats;

    public CatalogVehicleData(VehicleCustomizations customizations, VehicleStats stats)
    {
        this.customizations = customizations;
        this.stats = stats;
    }
}
