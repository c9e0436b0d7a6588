/*
 * Holds shared state and SOAP data shapes for the ValrariaWebService partial classes.
 * ValrariaWebServiceInitiator keeps inactivity settings, a timer, a table of connected sessions
 * and the address book master behind properties. DateTimeField, NumberField, ShortField, TextField
 * and ErrorMessage are plain public-field containers, which the XML serializer writes into and
 * reads from SOAP messages. ConnectedSession groups one session's data-layer access objects with
 * its login information and login time.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;


//
// Class that will expose the Initiator's variables and methods to the ValrariaWebService<objectType> classes
//
internal class ValrariaWebServiceInitiator {
	private   TimeSpan   _timeSpanPasswordInactivity;
	private   TimeSpan   _timeSpanInactivityTestDuration;
	/// <summary>
	/// Resolves to System.Threading.Timer through the imports.
	/// </summary>
	private   Timer      _timerInactivityTest;
	private   Hashtable  _htConnectedSessions;
	private   AddressBookMaster  _address_book_master;

	public TimeSpan   _PasswordInactivity   { get { return _timeSpanPasswordInactivity; }     set { _timeSpanPasswordInactivity = value; } }
	public TimeSpan   _InactivityTestDuration{ get { return _timeSpanInactivityTestDuration; }  set { _timeSpanInactivityTestDuration = value; } }
	public Timer      _InactivityTestTimer   { get { return _timerInactivityTest; }           set { _timerInactivityTest = value; } }
	public AddressBookMaster _AddressBookMaster { get { return _address_book_master; }          set { _address_book_master = value; } }
	/// <summary>
	/// Read-only: callers can add and remove entries in the table but cannot replace the table
	/// itself.
	/// </summary>
	public Hashtable  _ConnectedSessions     { get { return _htConnectedSessions; } }
}


//
// Classes that will be exposed to the UI for serializing purpose into and from SOAP, must be entirely separated from
// the actual functional code.
//

public class DateTimeField {
	/// <summary>
	/// Date, time and combined value are separate members, so each can be set on its own;
	/// NullPossible travels with them as a separate flag.
	/// </summary>
	public DateTime   DateValue;
	public DateTime   TimeValue;
	public DateTime   Value;
	public string     MxDateTimePattern;

	public string     Key;
	public string     Tag;
	public string     OptionListId;
	public string     ResourceId;
	public string     FieldName;
	public string     FieldLabel;
	public bool       NullPossible;
	public bool       Mandatory;
	public bool       Modifiable;
	public bool       OptionListDefined;
	public bool       OptionListExclusive;
}

/// <summary>
/// Bounds are whole numbers while Value is a double, so a field with MaximumValue 100 can still
/// hold 99.75.
/// </summary>
public class NumberField {
	public int     DecimalPlaces;
	public int     MaximumValue;
	public int     MinimumValue;
	public double  Value;

	public string  Key;
	public string  Tag;
	public string  OptionListId;
	public string  ResourceId;
	public string  FieldName;
	public string  FieldLabel;
	public bool    Mandatory;
	public bool    Modifiable;
	public bool    OptionListDefined;
	public bool    OptionListExclusive;
}

/// <summary>
/// Integer-only counterpart of NumberField, with no DecimalPlaces.
/// </summary>
public class ShortField {
	public int     MaximumValue;
	public int     MinimumValue;
	public int     Value;

	public string  Key;
	public string  Tag;
	public string  OptionListId;
	public string  ResourceId;
	public string  FieldName;
	public string  FieldLabel;
	public bool    Mandatory;
	public bool    Modifiable;
	public bool    OptionListDefined;
	public bool    OptionListExclusive;
}

/// <summary>
/// Only the text shape carries character limits and the two key-kind flags.
/// </summary>
public class TextField {
	public int     MaximumCharacters;
	public int     MinimumCharacters;
	public string  Value;

	public string  Key;
	public string  Tag;
	public string  OptionListId;
	public string  ResourceId;
	public string  FieldName;
	public string  FieldLabel;
	public bool    Mandatory;
	public bool    Modifiable;
	public bool    OptionListDefined;
	public bool    OptionListExclusive;
	public bool    MustBeUserOrGroupKey;
	public bool    MustBeUserKey;
}


/***********************************************************************************************
 ******************************         Mx Web service's Errors            *********************
 ***********************************************************************************************/
public class ErrorMessage {
	/// <summary>
	/// The shown web method fills these from an MxException; an errMsg left null means success.
	/// </summary>
	public string   Message;
	public string   Detail;
}


/// <summary>
/// Groups one data-layer access object per area, the login information and two bookkeeping values.
/// </summary>
internal class ConnectedSession {
	public RelationshipAccess    _relationship_access;
	public AddressBookAccess     _addressbook_access;
	public ActivityAccess        _activity_access;
	public ActionItemAccess      _action_item_access;
	public MergeAccess           _merge_access;
	public SalespersonAccess     _salesperson_access;
	public CurrencyAccess        _currency_access;
	public RegionAccess          _region_access;
	public PersonalContactAccess _personal_contact_access;
	public DocumentAccess        _document_access;
	public InteractionAccess     _interaction_access;
	public BillingAccess         _billing_access;
	public TradeAccess           _trade_access;
	public UserContactAccess     _user_contact_access;
	public CategoryAccess        _user_category_access;
	public UserRelationshipAccess _user_relationship_access;
	public CICAccess             _cic_access;
	public FieldFormatAccess     _field_format_access;
	public PrimaryCodeAccess     _primary_code_access;
	public SecondaryCodeAccess   _secondary_code_access;
	public QualifierAccess       _qualifier_access;
	public FileTemplateAccess    _file_template_access;
	public CSCaseRulesAccess     _cs_case_rules_access;
	public CSCaseAccess          _cs_case_access;
	public CSProductAccess       _cs_product_access;
	public CSProductRepairAccess _cs_product_repair_access;
	public CSSolutionAccess      _cs_solution_access;
	public GeneralPurposeAccess  _general_purpose_access;
	public LoginInformation      _login_information;
	public DateTime              _login_datetime;
	public int                   _has_locked_record;

	public ConnectedSession() {
		// DateTime.Now is local server time, not UTC.
		_login_datetime = DateTime.Now;
		_has_locked_record = 0;
	}
}
