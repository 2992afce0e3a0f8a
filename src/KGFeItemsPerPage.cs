/// <summary>
/// Page-size choices whose numeric values equal the item counts, from 10 to 500.
/// </summary>
public enum KGFeItemsPerPage
{
	e10 = 10,
	e25 = 25,
	e50 = 50,
	e100 = 100,
	e250 = 250,
	e500 = 500
}
