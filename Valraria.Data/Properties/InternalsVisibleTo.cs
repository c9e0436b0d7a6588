[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Valraria.Data.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WebService.Tests")]
