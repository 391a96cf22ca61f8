namespace SeismicLog
{
    /// <summary>
    /// A track that shows a list of images which the user can add to and remove from.
    /// </summary>
    public interface IImageListComponent
    {
        void AddNewImage();

        void RemoveImage(object item);
    }

    /// <summary>
    /// Offers the image whose depth is to be marked on the graphs; null when there is none.
    /// </summary>
    public interface IAnnotationSource
    {
        LogImage ImageInfoToAnnotate { get; }
    }
}
