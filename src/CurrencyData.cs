/*
 * Tracks the player's coins, wrenches and xp as Currency counters. Currencies routes each set,
 * increase or subtract request to the matching counter by currency code. Currency holds one code
 * and its integer value.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Currencies
{
    public Currency coins = new Currency(CurrencyCode.CO, 0);
    public Currency wrenches = new Currency(CurrencyCode.WR, 0);
    public Currency xp = new Currency(CurrencyCode.XP, 0);

    /// <summary>
    /// Applied in list order, so a later entry with the same code overwrites an earlier one. Codes
    /// other than CO, WR and XP, such as RM, are ignored here and in the other two routing methods.
    /// </summary>
    public void SetCurrencies(List<Currency> currencies)
    {
        currencies.ForEach((Currency c) =>
        {
            SetCurrency(c);
        });
    }

    public void SetCurrency(Currency currency)
    {
        switch (currency.code)
        {
            case CurrencyCode.CO:
                coins.SetValue(currency.value);
                break;

            case CurrencyCode.WR:
                wrenches.SetValue(currency.value);
                break;

            case CurrencyCode.XP:
                xp.SetValue(currency.value);
                break;
        }
    }

    public void IncreaseCurrencies(List<Currency> currencies)
    {
        currencies.ForEach((Currency c) =>
        {
            IncreaseCurrency(c);
        });
    }

    public void IncreaseCurrency(Currency currency)
    {
        switch (currency.code)
        {
            case CurrencyCode.CO:
                coins.IncreaseValue(currency.value);
                break;

            case CurrencyCode.WR:
                wrenches.IncreaseValue(currency.value);
                break;

            case CurrencyCode.XP:
                xp.IncreaseValue(currency.value);
                break;
        }
    }

    public void SubstractCurrency(Currency currency)
    {
        switch (currency.code)
        {
            case CurrencyCode.CO:
                coins.SubstractValue(currency.value);
                break;

            case CurrencyCode.WR:
                wrenches.SubstractValue(currency.value);
                break;

            case CurrencyCode.XP:
                xp.SubstractValue(currency.value);
                break;
        }
    }
}

[Serializable]
public class Currency
{
    public CurrencyCode code;
    public int value;

    public Currency(CurrencyCode code, int value = 0)
    {
        this.code = code;
        this.value = value;
    }

    public string DisplayName
    {
        get
        {
            // Value followed by the code name, for example "150 CO".
            return value.ToString() + " " + code.ToString();
        }
    }

    /// <summary>
    /// Zero and negative values both count as having no value.
    /// </summary>
    public bool HasValue
    {
        get
        {
            return value > 0;
        }
    }

    public void SetValue(int value)
    {
        this.value = value;
    }

    /// <summary>
    /// A positive value has the full amount taken off, so it can drop below zero: 5 minus 8 gives
    /// -3. A value that is already zero or negative is set to 0.
    /// </summary>
    public void SubstractValue(int amount = 1)
    {
        value = (value > 0) ? value -= amount : 0;
    }

    /// <summary>
    /// No upper or lower bound is applied; a negative amount lowers the value.
    /// </summary>
    public void IncreaseValue(int amount)
    {
        value += amount;
    }
}
