[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Libraries.Tests")]
