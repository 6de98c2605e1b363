#!/bin/sh
# Stand-in for the card-side firmware update step. The Wi-Fi SD runs autorun_fu.sh from its root at
# power-up and flashes the four downloaded files (image3, initramfs3.gz, mtd_jffs2.bin, program.bin).
# The card's firmware is not part of this project.
