// The record sets are internal, as in every part that holds them; this copy is the one that the
// schedule editor (011, TPSchedule) and the tests use.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TPSchedule")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Privotia.Tests")]
