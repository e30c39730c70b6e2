/*
 * Pairs a color name with an image index, and both public fields are serializable.
 */
using System;
using System.Runtime.CompilerServices;

namespace beeDictionary;

[Serializable]
public class Category_imageTag
{
	public string NomeColore;

	public int ImageIndex;

	public Category_imageTag(string NomeColore, int ImageIndex)
	{
		this.ImageIndex = ImageIndex;
		this.NomeColore = NomeColore;
	}
}
