/// <summary>
/// Holds a country code and a city, each replaceable on its own.
/// </summary>
public class Location
{
    public string countryCode;
    public string city;

    public Location(string countryCode, string city)
    {
        this.countryCode = countryCode;
        this.city = city;
    }

    public void SetCountryCode(string countryCode)
    {
        this.countryCode = countryCode;
    }

    public void SetCity(string city)
    {
        this.city = city;
    }
}
