#!/bin/sh
# Stand-in for the card-side step that reads the device information. The Wi-Fi SD runs autorun.sh
# from its root at power-up and leaves ts_version.inc (its Revision line) and hardware.info (its
# Wifi Module line) on the card for the tool to read. The card's firmware is not part of this project.
