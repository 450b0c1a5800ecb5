/*
 * Observable model for one picked image: an identifier, a name, a display source and the raw
 * bytes. Each setter returns early on an equal value; otherwise it stores the value and raises
 * PropertyChanged with the caller's property name.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaNia.Models
{
    public class GalleryImage : ObservableObject
    {
        Guid imageId;
        string imageName;
        ImageSource source;
        byte[] orgImage;


        public GalleryImage()
        {
            // Every new instance gets a fresh Guid, so images with the same name stay distinct.
            ImageId = System.Guid.NewGuid();
        }


        public Guid ImageId
        {
            get => imageId;
            set
            {
                if (imageId == value)
                    return;

                imageId = value;
                OnPropertyChanged();
            }
        }

        public string ImageName
        {
            get => imageName;
            set
            {
                if (string.Equals(imageName, value, StringComparison.Ordinal))
                    return;

                imageName = value;
                OnPropertyChanged();
            }
        }

        public ImageSource Source
        {
            get => source;
            set
            {
                if (Equals(source, value))
                    return;

                source = value;
                OnPropertyChanged();
            }
        }


        public byte[] OrgImage
        {
            get => orgImage;
            set
            {
                // For arrays, Equals compares references, so a new array with identical bytes
                // still raises a change.
                if (Equals(orgImage, value))
                    return;

                orgImage = value;
                OnPropertyChanged();
            }
        }
    }
}
