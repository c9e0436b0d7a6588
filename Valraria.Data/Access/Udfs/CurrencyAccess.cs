using System;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public CurrencyAccess CreateCurrencyAccess(string loginString)
        {
            return new CurrencyAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Currencies. The first currency stored is the corporate one, whose rate is 1; the others'
    /// rates convert them to it (ReadCorporateCurrencyKey, CalculateCorporateCurrencyEquivalent).
    /// </summary>
    public class CurrencyAccess : MxAbAccess
    {
        internal CurrencyAccess(MxSession session) : base(session) { }

        /// <summary>
        /// The currencies that the search string matches, at most iMaxRecords when above 0.
        /// </summary>
        public CurrencyList ReadList(string sSearchString, int iMaxRecords)
        {
            CurrencyList list = new CurrencyList();
            list.AddRange(ReadObjects<Currency>(sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Every currency, the corporate one first, then by short name.
        /// </summary>
        public CurrencyList ReadDefList()
        {
            CurrencyList list = new CurrencyList();
            list.AddRange(Store.ReadAll<Currency>().OrderByDescending(c => c.IsCorporateCurrency)
                .ThenBy(c => c.ShortName.Value, StringComparer.OrdinalIgnoreCase));
            return list;
        }

        /// <summary>
        /// Stores a new currency with its rate to the corporate currency, in effect from
        /// effectiveDate. The first currency becomes the corporate one (rate 1).
        /// </summary>
        public void Insert(Currency currency, double rate, DateTime effectiveDate)
        {
            UdfAccess.RequireRight(this, r => r.AllowManageCurrencies, "manage currencies");
            CheckCurrency(currency, null);
            currency.IsCorporateCurrency = ReadCorporateCurrencyKey().Length == 0;
            SetRate(currency, rate, effectiveDate);
            if (string.IsNullOrEmpty(currency.Requestor.Value))
                currency.Requestor.Value = Session.UserKey;
            InsertObject(currency);
        }

        /// <summary>
        /// Saves a stored currency and its new rate; whether it is the corporate one stays.
        /// </summary>
        public void Update(Currency currency, double rate, DateTime effectiveDate)
        {
            UdfAccess.RequireRight(this, r => r.AllowManageCurrencies, "manage currencies");
            Currency stored = ReadObject<Currency>(currency.Key);
            CheckCurrency(currency, currency.Key);
            currency.IsCorporateCurrency = stored.IsCorporateCurrency;
            currency.Creator.Value = stored.Creator.Value;
            currency.CreationDate.Value = stored.CreationDate.Value;
            SetRate(currency, rate, effectiveDate);
            UpdateObject(currency);
        }

        /// <summary>
        /// Removes a currency; the corporate one stays while there are others.
        /// </summary>
        public void Delete(string currencyKey)
        {
            UdfAccess.RequireRight(this, r => r.AllowManageCurrencies, "manage currencies");
            Currency currency = ReadObject<Currency>(currencyKey);
            if (currency.IsCorporateCurrency && Store.ReadAll<Currency>().Count > 1)
                throw new MxException("The corporate currency can't be removed.", "'" + currency.ShortName.Value + "' is the currency the others convert to.");
            Store.Delete(currency.Key);
        }

        private static void SetRate(Currency currency, double rate, DateTime effectiveDate)
        {
            if (currency.IsCorporateCurrency)
                rate = 1;
            if (rate <= 0 || double.IsNaN(rate) || double.IsInfinity(rate))
                throw new MxException("The exchange rate must be above zero.", rate.ToString(CultureInfo.InvariantCulture));
            currency.CurrentRate.Value = rate;
            currency.CurrentRateEffectiveDate.SetValue(effectiveDate == DateTime.MinValue ? DateTime.Today : effectiveDate);
        }

        private void CheckCurrency(Currency currency, string ignoreKey)
        {
            if (string.IsNullOrWhiteSpace(currency.ShortName.Value) || string.IsNullOrWhiteSpace(currency.Name.Value))
                throw new MxException("A currency needs a short name and a name.", "ShortName and Name must not be empty.");
            currency.ShortName.Value = currency.ShortName.Value.Trim();
            if (Store.ReadAll<Currency>().Any(c => c.Key != ignoreKey && string.Equals(c.ShortName.Value, currency.ShortName.Value, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("A currency of that short name exists.", "'" + currency.ShortName.Value + "' is taken.");
        }
    }
}
