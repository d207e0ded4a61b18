namespace FuzzyDupes.Tests
{
}
