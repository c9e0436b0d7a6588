<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Panels.QuickSearch" %>
<%-- Quick search of the address book: what QSearchListener reads from the posted form. --%>
<input type="text" name="searchText" />
<select name="searchByCombo">
<option value="LastName">Last name</option>
<option value="FirstName">First name</option>
<option value="Company">Company</option>
<option value="Phones">Phone</option>
<option value="EmailAddress1">E-mail</option>
</select>
<select name="searchForCombo">
<option value="All">All</option>
<option value="Company">Companies</option>
<option value="Individual">Individuals</option>
<option value="Contact">Contacts</option>
</select>
<input type="submit" value="Search" />
