using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PMS.Tests")]
