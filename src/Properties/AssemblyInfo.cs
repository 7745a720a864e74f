using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Galritro.Tests")]
