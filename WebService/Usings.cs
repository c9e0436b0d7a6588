// The wire types name the library's enums (RightValues, ResourceType, …) as the pieces that import
// Valraria.Data do; the global namespace's own types still come first.
global using Valraria.Data;
