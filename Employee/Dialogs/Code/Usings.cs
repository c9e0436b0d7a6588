// Types the dialogs name without their namespace: the shared RenvaZa storage class, and the portal's
// session helpers (which extend RenvaZa's; the external portal's script helpers compiled here use them too).
global using Storage = RenvaZa.Storage;
global using SessionVars = Valraria.Employee.SessionVars;
global using ObjectType = Valraria.Employee.ObjectType;
global using ObjectTypes = Valraria.Employee.ObjectType.ObjectTypes;
global using MaxData = Valraria.Employee.MaxData;
