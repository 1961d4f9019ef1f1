// Module and the record sets are internal; the tests reach the client's connection through them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Privotia.Tests")]
