/*
 * Declares the AdColony enumerations for audience metadata (education, gender, marital status), ad
 * orientation, zone type and in-app purchase engagement. Each member has an explicit integer
 * value.
 */
using System;
using UnityEngine;

namespace AdColony {
	public enum AdMetadataEducationLevelType {
		Unknown = 0,
		GradeSchool = 1,
		SomeHighSchool = 2,
		HighSchool = 3,
		SomeCollege = 4,
		AssociateDegree = 5,
		BachelorDegree = 6,
		GraduateDegree = 7
	}

	public enum AdMetadataGenderType {
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public enum AdMetadataMaritalStatusType {
		Unknown = 0,
		Single = 1,
		Married = 2
	}

	public enum AdOrientationType {
		AdColonyOrientationPortrait = 0,
		AdColonyOrientationLandscape = 1,
		AdColonyOrientationAll = 2
	}

	public enum AdZoneType {
		AdColonyZoneTypeInterstitial = 0,
		AdColonyZoneTypeBanner = 1,
		AdColonyZoneTypeNative = 2
	}

	public enum AdsIAPEngagementType {
		AdColonyIAPEngagementEndCard = 0,
		AdColonyIAPEngagementOverlay = 1
	}
}
